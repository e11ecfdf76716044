/*
 * A WebView with a bindable Loaded flag and two events, raised only through Exit and
 * TriggerResize, so subscribers handle exit and resizing.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;

namespace ZendaLio.Forms.Views
{
    public class EmbeddedWebView : WebView
    {
        /// <summary>
        /// Defaults to false, and one-way bindings carry source changes into the view.
        /// </summary>
        public static readonly BindableProperty LoadedProperty = BindableProperty.Create(
            nameof(Loaded),
            typeof(bool),
            typeof(EmbeddedWebView),
            default(bool),
            BindingMode.OneWay);

        public event EventHandler<bool> OnExit;
        public event EventHandler NeedsResize;

        public bool Loaded
        {
            get { return (bool)GetValue(LoadedProperty); }
            set { SetValue(LoadedProperty, value); }
        }

        /// <summary>
        /// Subscribers get reset as the event argument; with no subscribers, nothing happens.
        /// </summary>
        public void Exit(bool reset)
        {
            OnExit?.Invoke(this, reset);
        }

        public void TriggerResize()
        {
            NeedsResize?.Invoke(this, EventArgs.Empty);
        }
    }
}
