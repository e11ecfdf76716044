/*
 * List cell whose XAML-named SmallFeaturedImage is told to reload its source whenever the binding
 * context changes.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace ZendaLio.Forms.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SmallListViewCell : NoHighlightViewCell
	{
		public SmallListViewCell()
		{
			InitializeComponent();
		}


		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			// The null check skips the reload when SmallFeaturedImage is absent.
			SmallFeaturedImage?.OnReloadFuncSource();
		}
	}
}
