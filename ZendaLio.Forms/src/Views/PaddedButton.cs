/*
 * Extends the standard button with a bindable drop-shadow flag that is true by default.
 */
using Xamarin.Forms;
namespace ZendaLio.Forms.Views
{
    public class PaddedButton : Button
    {
        /// <summary>
        /// Bindings, styles and the wrapper property below share this one registered value, and
        /// bindings carry it from source to button only.
        /// </summary>
        public static readonly BindableProperty EnableDropShadowProperty =
           BindableProperty.Create("EnableDropShadow", typeof(bool), typeof(PaddedButton), true, BindingMode.OneWay);
        public bool EnableDropShadow
        {
            get { return (bool)GetValue(EnableDropShadowProperty); }
            set { SetValue(EnableDropShadowProperty, value); }
        }
    }
}
