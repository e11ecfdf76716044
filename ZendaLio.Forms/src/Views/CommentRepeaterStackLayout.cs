/*
 * Repeater that builds one CommentContentView per item in ItemsSource, with the item as that
 * view's binding context. It follows collection changes of any source that implements
 * INotifyCollectionChanged and unsubscribes from a replaced source. Every change, of whatever
 * kind, clears and rebuilds all the views on the main thread. It can also search its comment views
 * and their nested replies for a comment by id.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using ZendaLio.Portable;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.ViewModels.Social;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Stack of comment views, one for each comment in ItemsSource, kept in step with the source
    /// when it is an observable collection.
    /// </summary>
    public class CommentRepeaterStackLayout : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CommentRepeaterStackLayout), null,
            propertyChanged: OnItemsSourceChanged);

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// Finds the view of the comment with this id among these comments and their replies;
        /// null when there is none.
        /// </summary>
        public async Task<CommentContentView> GetViewForComment(int searchId)
        {
            // The search is depth-first: each comment is checked before its replies, and the first
            // match wins, so with duplicate ids the earliest one in order is returned.
            foreach (var view in Children.OfType<CommentContentView>())
            {
                if ((view.BindingContext as SocialCommentViewModel)?.Id == searchId)
                    return view;

                var reply = await view.GetViewForComment(searchId);
                if (reply != null)
                    return reply;
            }

            return null;
        }

        static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var layout = (CommentRepeaterStackLayout)bindable;
            // Unsubscribing from the old collection stops it from rebuilding this layout after the
            // source has been replaced.
            if (oldValue is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= layout.OnCollectionChanged;
            if (newValue is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += layout.OnCollectionChanged;
            layout.Rebuild();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Moves the rebuild onto the main thread, since the collection may change on another
            // thread and Children must be changed on the UI thread.
            Device.BeginInvokeOnMainThread(Rebuild);
        }

        void Rebuild()
        {
            Children.Clear();
            if (ItemsSource == null)
                return;

            // Container.Instance is used without a null check here, so the container must exist
            // before a non-null source is assigned.
            var commandFactory = Container.Instance.Retrieve<IChangeableCommandFactory>();
            foreach (var comment in ItemsSource)
            {
                Children.Add(new CommentContentView(commandFactory) { BindingContext = comment });
            }
        }
    }
}
