// Stand-in for Xamarin.CommunityToolkit's ObjectModel (not the real package): the app names this
// collection type and calls none of its own members.
using System.Collections.ObjectModel;

namespace Xamarin.CommunityToolkit.ObjectModel
{
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
    }
}
