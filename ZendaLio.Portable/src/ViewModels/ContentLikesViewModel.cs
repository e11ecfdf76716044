/*
 * Lists the users who liked a piece of content. Init stores the social info URL, and LoadItems
 * requests likes for that URL one page at a time using the base Top and Skip values. Each returned
 * batch is converted to user items and passed to OnItemsUpdated. The list is shown as a modal
 * inside a navigation container.
 */
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Models.PaginatedListItems;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels
{
    public sealed class ContentLikesViewModel : UserListViewModel, IBaseViewModel<ContentLikesNavParams>
    {
        /// <summary>
        /// Set only by Init, so LoadItems called before Init sends a null URL to the API.
        /// </summary>
        string _url;

        public ContentLikesViewModel(ITabApiService tabApiService, INavigationService navigationService, IChangeableCommandFactory commandFactory, IInsightsService insightsService, IMainThreadService mainThreadService)
            : base(tabApiService, navigationService, commandFactory, insightsService, mainThreadService)
        {
        }

        protected override Task LoadItems(CancellationToken? cancellationToken = null)
        {
            // Skip is copied before the background task starts, so the API request and
            // OnItemsUpdated use the same offset even if Skip changes meanwhile. For example, if
            // Skip is 20 at call time, both receive 20.
            var skip = Skip;
            // Each emitted likes list becomes the OnItemsUpdated task, continued so that it yields
            // the list. Concat waits for those tasks one after another, and ToTask completes with
            // the last list when the observable completes.
            return Task.Run(() => _tabApiService.GetLikesForContent(_url, Top, skip)
                                               .Select(likesList => OnItemsUpdated(ItemUsers.FromContentLikes(likesList), skip)
                                                .ContinueWith(t => likesList))
                                               .Concat()
                                               .ToTask());
        }

        public override IPresentationOptions GetPresentationOptions()
        {
            return new PushModalPopAllOtherModalNavigationPresentationOptions() { WrapInNavigationContainer = true };
        }

        public void Init(ContentLikesNavParams navigationParams)
        {
            _url = navigationParams.SocialInfoUrl;
        }
    }
}
