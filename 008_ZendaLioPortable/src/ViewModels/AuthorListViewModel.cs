using System;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Model;
using ZendaLio.Portable.Resources;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Base;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// Base for pop-up lists of the people who liked an item. Each page arrives as ItemLikes and
    /// its ItemAuthor entries are turned into AuthorViewModel rows by Map.
    /// </summary>
    public abstract class AuthorListViewModel : PaginatedViewModel<ItemLikes, ItemAuthor, AuthorViewModel>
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
        /// Reads every field through Author, so an entry whose Author is null throws here.
        /// </summary>
        protected override AuthorViewModel Map(ItemAuthor itemAuthor)
        {
            return new AuthorViewModel 
            {
                DisplayName = itemAuthor.Author.DisplayName,
                JobRole = itemAuthor.Author.JobRole,
                ProfilePictureUrl = itemAuthor.Author.ProfilePictureUrl,
                UserName = itemAuthor.Author.UserName

            };
        }
    }
}
