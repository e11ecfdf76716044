/*
 * Base for the per-control logic that the renderer wrappers delegate to. Subclasses override only
 * the hooks they need. Every hook except HandlePropertyChanged defaults to doing nothing or
 * returning its argument.
 */
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using Android.Graphics;
using Android.Content;

namespace Platform.Library.Droid.Renderers
{
    public abstract class DroidRendererImpl<TElement, TControl>
        where TElement : View
        where TControl : global::Android.Views.View
    {
        public TControl Initialise(TElement element, TControl control)
        {
            // The control is created or configured first so that ConfigureElement can use it; the
            // element ConfigureElement returns is discarded.
            var newControl = CreateOrConfigureControl(control);
            ConfigureElement(element, newControl);
            return newControl;
        }

        protected virtual TElement ConfigureElement(TElement newElement, TControl control)
        {
            return newElement;
        }

        protected virtual TControl CreateOrConfigureControl(TControl control)
        {
            return control;
        }

        public virtual void Cleanup(TElement oldElement, TControl control)
        {
        }

        public virtual void OnDraw(Canvas canvas)
        {
        }

        /// <summary>
        /// Implementations decide whether to call basePropertyChangedHandler; skipping it
        /// suppresses the base renderer's own handling.
        /// </summary>
        public abstract void HandlePropertyChanged(string propertyName, TElement element, TControl control, System.Action basePropertyChangedHandler);
       
    }
}
