/*
 * Abstract content view; every subclass must implement the parameterless SwitchedTo method.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.TELVIDOR
{
    public abstract class SectionView  : ContentView
    {
        public abstract void SwitchedTo();
    }
}
