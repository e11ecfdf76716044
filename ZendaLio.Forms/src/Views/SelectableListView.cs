/*
 * A ListView subclass that adds no behaviour of its own.
 */
namespace ZendaLio.Forms.Views
{
    public class SelectableListView : Xamarin.Forms.ListView
    {
        public SelectableListView()
        {
        }
    }
}
