/*
 * Wraps a single UserView as the content of a list cell, created together with the cell.
 */
using Xamarin.Forms;
using ZendaLio.Forms.Views;

namespace ZendaLio.Forms.Views.ViewCells
{
    public class UserViewCell : ViewCell
    {
        public UserViewCell()
        {
            Build();
        }

        private void Build()
        {
            View = new UserView();
        }
    }
}
