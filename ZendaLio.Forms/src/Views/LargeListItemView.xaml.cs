namespace ZendaLio.Forms.Views
{
    using ZendaLio.Portable;
    using ZendaLio.Portable.ViewModels.Content;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

	public partial class LargeListItemView : ContentView
	{
		public LargeListItemView()
		{
			InitializeComponent();
		}

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Runs after the base call so the featured image reload sees the newly assigned
            // binding context.
            LargeFeaturedImage.OnReloadFuncSource();
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            // The height constraint is ignored and height follows width at a 4:3 ratio plus one;
            // for example, width 400 yields height 301.
            return new SizeRequest(new Size(widthConstraint, 0.75 * widthConstraint + 1));
        }

        private string FeaturedImageUrl()
        {
            // Passes null to ImageUrl when the binding context isn't a ListItemViewModel or has no
            // featured image.
            return new ImageUrl((BindingContext as ListItemViewModel)?.FeaturedImage?.Url).ToString();
        }
    }
}
