/*
 * Pages through the likes of one comment. Init stores the social info URL and the comment id. Each
 * LoadItems call then fetches Top likes starting at Skip, turns them into user items and passes
 * them to OnItemsUpdated together with the offset of that page. If Init has not run, the request
 * goes out with a null URL and comment id zero.
 */
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models.PaginatedListItems;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// Lists the users who liked one comment, paging through UserListViewModel's Top and Skip.
    /// </summary>
    public sealed class CommentLikesViewModel : UserListViewModel, IBaseViewModel<CommentLikesNavParams>
    {
        string _url;
        int _commentId;

        public CommentLikesViewModel(ITabApiService tabApiService, INavigationService navigationService, IChangeableCommandFactory commandFactory, IInsightsService insightsService, IMainThreadService mainThreadService)
            : base(tabApiService, navigationService, commandFactory, insightsService, mainThreadService)
        {
        }

        protected override Task LoadItems(CancellationToken? cancellationToken = null)
        {
            // Skip is copied before the work starts, so the page is placed at the offset it was
            // requested for even if Skip changes while the request runs. For example, a page
            // requested at 20 is still applied at 20.
            var skip = Skip;
            // Each emitted list waits for OnItemsUpdated to finish before it is passed on. Concat
            // keeps the lists in order, and ToTask completes once the source completes, with the
            // last list.
            return Task.Run(() => _tabApiService.GetLikesForComments(_url, _commentId, Top, skip)
                                               .Select(likesList => OnItemsUpdated(ItemUsers.FromCommentLikes(likesList), skip)
                                                .ContinueWith(t => likesList))
                                               .Concat()
                                               .ToTask());
        }

        public override IPresentationOptions GetPresentationOptions()
        {
            return new PushModalPopAllOtherModalNavigationPresentationOptions() { WrapInNavigationContainer = true };
        }

        public void Init(CommentLikesNavParams navigationParams)
        {
            _url = navigationParams.SocialInfoUrl;
            _commentId = navigationParams.CommentId;
        }
    }
}
