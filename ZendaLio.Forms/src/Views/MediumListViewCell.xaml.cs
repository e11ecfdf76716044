/*
 * List cell that, each time its binding context changes to a ListItemViewModel, calls
 * OnReloadFuncSource on its featured image element.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZendaLio.Portable.ViewModels.Content;

using ZendaLio.Forms.ValueConverters;
using ZendaLio.Portable;

using ZendaLio.Forms.Services;
using ZendaLio.Portable.Services;

namespace ZendaLio.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MediumListViewCell : NoHighlightViewCell
    {
        public MediumListViewCell()
        {
            InitializeComponent();
        }

		protected override void OnBindingContextChanged()
		{

			// The base call runs first so the cell's bindings take the new context before the
			// image reload.
			base.OnBindingContextChanged();

			var listItem = BindingContext as ListItemViewModel;

			// Skips the reload when the context is null or another type, or the image element does
			// not exist yet.
			if (MediumFeaturedImage == null || listItem == null)
				return;

			MediumFeaturedImage.OnReloadFuncSource();
		}

	}
}
