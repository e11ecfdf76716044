/*
 * Declares the view model for one app. It holds the App model, its guid and state URL, a deep-link
 * URL and comment, error and menu view models, and commands to load the app or go home.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels.Content;

namespace ZendaLio.Portable.ViewModels
{
    public interface IAppViewModel : INotifyPropertyChanged, ICleanable
    {
        App App { get; set; }

        /// <summary>
        /// Properties which should be set by our global url/state navigation
        /// </summary>
        Guid AppGuid { get; }

        string AppStateUrl { get; set; }

        ContentViewModel ContentViewModel { get; set; }

        SocialComment DeepLinkComment { get; set; }

        string DeepLinkUrl { get; set; }

        ErrorContentViewModel ErrorContentViewModel { get; set; }

        ICommand GetAppCommand { get; }

        ICommand GoHomeCommand { get; }

        MenuViewModel MenuViewModel { get; set; }

        /// <summary>
        /// Returns void and takes an optional currentUrl that defaults to null.
        /// NavigateToDeepLinkIfSet returns a Task that can be awaited.
        /// </summary>
        void GetApp(string currentUrl = null);

        Task NavigateToDeepLinkIfSet();
    }
}
