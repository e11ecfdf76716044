/*
 * Shows a searchable, paged list of people bound to a UserListViewModel. Each row gives a picture,
 * the display name and the job role. Reaching the last row asks the view model for the next page,
 * and tapping a row passes that row's item to the contact navigation command. The search box's
 * text is bound to Query, and the whole list is loaded again every time the page appears.
 */
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using ZendaLio.Forms.Extensions;
using PeopleDirectoryStrings = ZendaLio.Portable.Localisation.PeopleDirectory;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// The people of the workspace, page by page, as a user list view model gives them: name and
    /// job role, the next page when the end of the list is reached; the search box narrows them,
    /// "nobody found" tells that none match, and a tapped person opens their contact card.
    /// </summary>
    public sealed class PeopleDirectory : BaseContentPage
    {
        /// <summary>
        /// Null unless the binding context is a UserListViewModel; the uses below go through ?. so
        /// an unset context does nothing.
        /// </summary>
        UserListViewModel ViewModel => BindingContext as UserListViewModel;

        readonly ILocalisationService _localisationService;

        public PeopleDirectory(ILocalisationService localisationService)
        {
            _localisationService = localisationService;

            Build();

            Title = localisationService.Get(PeopleDirectoryStrings.People);
        }

        /// <summary>
        /// The "nobody found" label sits in a wrapper that is hidden while IsBusy is true, so it
        /// shows only after loading has finished and AreAny is false; while AreAny is true it stays
        /// hidden even when the wrapper shows.
        /// </summary>
        void Build() => Content = new StackLayout
        {
            Children =
            {
                new OfflineBannerView(),
                new SearchBar { Placeholder = _localisationService.Get(PeopleDirectoryStrings.SearchForNameJob) }
                    .Bind(SearchBar.TextProperty, nameof(PeopleDirectoryViewModel.Query)),
                new ActivityIndicator()
                    .Bind(ActivityIndicator.IsRunningProperty, nameof(UserListViewModel.IsBusy))
                    .Bind(IsVisibleProperty, nameof(UserListViewModel.IsBusy)),
                new ListView
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    ItemTemplate = new DataTemplate(() => new ImageCell()
                        .Bind(ImageCell.ImageSourceProperty, nameof(UserViewModel.ProfilePictureUrl))
                        .Bind(TextCell.TextProperty, nameof(UserViewModel.DisplayName))
                        .Bind(TextCell.DetailProperty, nameof(UserViewModel.JobRole)))
                }
                .Bind(ListView.ItemsSourceProperty, nameof(UserListViewModel.ItemViewModels))
                .LoadsMoreAtLastRow(() => ViewModel?.LoadMoreItemsCommand)
                .Invoke(list => list.ItemTapped += (sender, e) => ViewModel?.NavigateToContactCommand.Execute(e.Item)),
                new StackLayout
                {
                    Children =
                    {
                        new Label { Text = _localisationService.Get(PeopleDirectoryStrings.NobodyFound), HorizontalTextAlignment = TextAlignment.Center }
                            .Bind<Label, bool, bool>(IsVisibleProperty, nameof(UserListViewModel.AreAny), convert: any => !any)
                    }
                }
                .Bind<StackLayout, bool, bool>(IsVisibleProperty, nameof(UserListViewModel.IsBusy), convert: busy => !busy)
            }
        };

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so coming back to the page fetches the list again.
            ViewModel?.LoadItemsCommand.Execute(null);
        }
    }
}
