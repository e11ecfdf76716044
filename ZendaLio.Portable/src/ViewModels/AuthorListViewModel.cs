using System;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models.PaginatedListItems;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// Base for pop-up lists of the people who liked an item. Each page arrives as ItemUsers and
    /// its ItemUser entries are turned into UserViewModel rows by Map.
    /// </summary>
    public abstract class AuthorListViewModel : PaginatedViewModel<ItemUsers, Models.PaginatedListItems.ItemUser, UserViewModel>
    {
        /// <summary>
        /// Kept for subclasses, which fetch the pages from _url.
        /// </summary>
        protected ITabApiService _tabApiService;
        protected string _url;
        public ICommand CloseCommand { get; }
        private INavigationService _navigationService;


        public AuthorListViewModel
        (
            ITabApiService tabApiService,
            INavigationService navigationService,
            IChangeableCommandFactory commandFactory,
            IInsightsService insightsService,
            string url
        ) : base(commandFactory, insightsService)
        {
            _tabApiService = tabApiService;
            _url = url;
            _navigationService = navigationService;
            // With no command factory, CloseCommand stays null and the pop-up cannot be closed
            // through it.
            if (commandFactory != null)
            {
                CloseCommand = commandFactory.Create(async () =>
                {
                    await Close();
                });
            }
        }

        private async Task Close()
        {
            await _navigationService.CloseModal();
        }

        /// <summary>
        /// Reads every field through Item, so an entry whose Item is null throws here.
        /// </summary>
        protected override UserViewModel Map(Models.PaginatedListItems.ItemUser itemAuthor, int index)
        {
            return new UserViewModel 
            {
                DisplayName = itemAuthor.Item.DisplayName,
                JobRole = itemAuthor.Item.JobRole,
                ProfilePictureUrl = itemAuthor.Item.ProfilePictureUrl,
                UserName = itemAuthor.Item.UserName

            };
        }
    }
}
