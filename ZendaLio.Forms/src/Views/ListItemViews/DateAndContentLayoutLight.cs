using Xamarin.Forms;

namespace ZendaLio.Forms.Views.ListItemViews
{
    /// <summary>
    /// Date and content-type row in light text, for items drawn over a picture.
    /// </summary>
    public class DateAndContentLayoutLight : DateAndContentLayout
    {
        protected override Style DateLabelStyle => Styles.LightListTypeLabel;
    }
}
