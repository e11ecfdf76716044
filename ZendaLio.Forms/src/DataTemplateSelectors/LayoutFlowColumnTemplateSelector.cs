/*
 * Chooses a data template for each item of a flow list by reading the item's Layout and returning
 * one of three stored templates. The column index and container are ignored, so every column gets
 * the same choice.
 */
using DLToolkit.Forms.Controls;
using System;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.Forms;

namespace ZendaLio.Forms.DataTemplateSelectors
{
    public class LayoutFlowColumnTemplateSelector : FlowTemplateSelector
    {
        private readonly DataTemplate _galleryTemplate;
        private readonly DataTemplate _twoColumnTemplate;
        private readonly DataTemplate _smallMagTemplate;

        protected override DataTemplate OnSelectTemplate(object item, int columnIndex, BindableObject container)
        {
            // An item that is not a ListItemViewModel fails this cast with an
            // InvalidCastException.
            switch (((ListItemViewModel)item).Layout)
            {
                case LayoutType.ListGallery:
                    return _galleryTemplate;
                case LayoutType.TwoColumn:
                    return _twoColumnTemplate;
                case LayoutType.SmallMag:
                    return _smallMagTemplate;
            }

            // Any other Layout value, including ones added later, ends here.
            throw new ArgumentOutOfRangeException();
        }
    }
}
