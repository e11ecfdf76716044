/*
 * A list item view built from XAML whose featured image reloads its source each time the view
 * receives a new binding context.
 */
using ZendaLio.Forms.ValueConverters;
using ZendaLio.Portable;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZendaLio.Forms.Views
{
	public partial class LetterboxListItemView : ContentView
    {
        public LetterboxListItemView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Runs after the base call, so the new context has already reached the child views.
            FeaturedImage.OnReloadFuncSource();
        }
    }
}
