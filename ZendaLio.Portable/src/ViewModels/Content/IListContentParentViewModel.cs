/*
 * Declares the view model behind a page that lists content. It exposes appearing and disappearing
 * hooks, both as methods and as commands, and list layout, date and icon settings with the item
 * source and links. It also carries connectivity and reachability, the notification count and its
 * command, the content being shown with its social, mention and acknowledgement view models, and
 * publish and paging flags. It declares PropertyChanged directly rather than inheriting
 * INotifyPropertyChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels.Social;

namespace ZendaLio.Portable.ViewModels.Content
{
    public interface IListContentParentViewModel
    {
        void Appearing();
        void Disappearing();
        ICommand AppearingCommand { get; }
        ICommand DisappearingCommand { get; }

        bool ListHasHero { get; set; }

        /// <summary>
        /// Items are typed as IListItemViewModel, so each row exposes only the members declared
        /// there.
        /// </summary>
        IListItemsViewModel<IListItemViewModel> ItemsViewModel { get; set; }

        LayoutType ListLayout { get; set; }

        DisplayDateType DisplayDateType { get; set; }

        bool DisplayIcons { get; set; }

        ObservableCollection<LinkResource> Links { get; set; }

        bool IsBusy { get; set; }

        string Title { get; set; }

        bool IsReachable { get; }

        IDeviceInfoService Device { get; set; }

        /// <summary>
        /// Set-only: the view model is handed a connectivity service, but callers cannot read it
        /// back through this interface.
        /// </summary>
        IWeakConnectivity ConnectivityService { set; }

        IChangeableAsyncCommand LoadContentCommand { get; }

        ICommand NavigateToNotificationCenterCommand { get; }

        ICommand GetNotificationCountCommand { get; }

        SocialComment DeepLinkComment { get; set; }

        string ContentUrl { get; }

        bool UnreadNotifications { get; set; }

        ImageViewModel FeaturedImage { get; set; }

        ContentType ItemContentType { get; set; }

        DateTimeOffset? TimeStamp { get; set; }

        ContentViewModel CurrentContentViewModel { get; set; }

        Models.Content Content { get; set; }

        bool LoadingNewContent { get; set; }

        SocialViewModel SocialViewModel { get; set; }

        MentionsUserListViewModel MentionsUserListViewModel { get; set; }
        AcknowledgementContentViewModel AcknowledgementContentViewModel { get; set; }

        event PropertyChangedEventHandler PropertyChanged;

        void RegisterConnectivityListener();
        void UnRegisterConnectivityListener();

        Task GetContent();

        bool CanPublish { get; }
        /// <summary>
        /// CanPublish and IsPaging are get-only, unlike the many settable members above.
        /// </summary>
        bool IsPaging { get; }
    }
}
