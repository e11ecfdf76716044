// Stand-in for DLToolkit.Forms.Controls.FlowListView (not the real package): a template
// selector told the column of the item. Used as a plain Forms DataTemplateSelector, every
// item is in column 0.
using Xamarin.Forms;

namespace DLToolkit.Forms.Controls
{
    public abstract class FlowTemplateSelector : DataTemplateSelector
    {
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
            => OnSelectTemplate(item, 0, container);

        protected abstract DataTemplate OnSelectTemplate(object item, int columnIndex, BindableObject container);
    }
}
