/*
 * Navigation contract: typed pushes of view models with or without nav params and presentation
 * options, key-based navigation with loose parameters, modals, popups, back and root navigation,
 * deep links and comment focus. Typed overloads check at compile time that the params type matches
 * the view model, while ViewKey overloads pass an object array the target must interpret.
 */
using System.Threading.Tasks;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.ViewModels;

namespace ZendaLio.Portable.Services
{
    public interface INavigationService
    {
        /// <summary>
        /// TViewModel must implement IBaseViewModel&lt;TNavigationParams&gt;, so a mismatched
        /// params type fails to compile.
        /// </summary>
        Task<TViewModel> NavigateTo<TViewModel, TNavigationParams>(TNavigationParams navParams, IPresentationOptions presentationOptions)
                where TViewModel : class, IBaseViewModel<TNavigationParams> where TNavigationParams : class, INavParams;

        Task<TViewModel> NavigateTo<TViewModel, TNavigationParams>(TNavigationParams navParams)
                where TViewModel : class, IBaseViewModel<TNavigationParams> where TNavigationParams : class, INavParams;

        Task<TViewModel> NavigateTo<TViewModel>()
               where TViewModel : class, IBaseViewModel;

        Task<TViewModel> NavigateTo<TViewModel>(IPresentationOptions presentationOptions)
               where TViewModel : class, IBaseViewModel;

        /// <summary>
        /// With its defaults it goes back one level without forcing a refresh.
        /// </summary>
        Task GoBack(bool ensureRefresh = false, int levels = 1);

        /// <summary>
        /// Opens the screen of the key; the parameters go to its view model.
        /// </summary>
        Task NavigateTo(ViewKey pageKey, params object[] parameter);

        /// <summary>
        /// Modals and popups use separate push methods; CloseModal and PopPopupAsync are the
        /// matching closers.
        /// </summary>
        Task PushModal(ViewKey pageKey, params object[] parameter);

        Task PushPopupAsync(ViewKey pageKey, params object[] parameter);

        Task CloseModal();

        Task PopPopupAsync();

        int GetModalStackCount();

        Task DeepLinkNavigateToContent(ToolkitUrl toolkitUrl);

        /// <summary>
        /// Opens the content of the link with the comment, once it is fetched, first.
        /// </summary>
        Task NavigateToComment(ToolkitUrl toolkitUrl, Task<SocialComment> focusCommentTask);

        bool IsOnRootPage();

        Task PopToRoot();

        void NavigateToAppHome();

        void HandleNewContent();       
    }
}
