/*
 * A Picker subclass whose constructor only calls the base.
 */
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    public class BorderlessPicker : Picker
    {
        public BorderlessPicker() : base()
        {
            
        }
    }
}
