/*
 * Renderer for AppMasterPage that passes every drawer slide step to the page's
 * OnMasterDetailSlide. OnElementChanged moves the DrawerSlide subscription from the old element to
 * the new one and keeps the new element for the handler.
 */
using AndroidX.DrawerLayout.Widget;
using ZendaLio.Forms.Views;
using ZendaLio.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android.AppCompat;

[assembly: ExportRenderer(typeof(AppMasterPage), typeof(TabMasterDetailPageRenderer))]
namespace ZendaLio.Droid.Renderers
{
    public class TabMasterDetailPageRenderer : MasterDetailPageRenderer
    {
        /// <summary>
        /// Current element, read by the slide handler; it is replaced on every element change.
        /// </summary>
        private Xamarin.Forms.VisualElement _element;
        public TabMasterDetailPageRenderer(Android.Content.Context context) : base(context)
        {
        }

        protected override void OnElementChanged(VisualElement oldElement, VisualElement newElement)
        {
            base.OnElementChanged(oldElement, newElement);
            this._element = newElement;
            if (oldElement != null)
                DrawerSlide -= TabMasterDetailPageRenderer_DrawerSlide;
            if (newElement != null)
                DrawerSlide += TabMasterDetailPageRenderer_DrawerSlide;
        }

        /// <summary>
        /// Runs on each slide step, not only when the drawer opens or closes; an element that is
        /// not an AppMasterPage is ignored.
        /// </summary>
        private void TabMasterDetailPageRenderer_DrawerSlide(object sender, DrawerLayout.DrawerSlideEventArgs e)
        {
            (this._element as AppMasterPage)?.OnMasterDetailSlide();
        }
    }
}
