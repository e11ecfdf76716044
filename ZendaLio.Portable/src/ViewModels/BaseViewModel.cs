using CommunityToolkit.Mvvm.ComponentModel;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.Presentation;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// Base for all view models: change notification, the busy and title state that pages bind,
    /// and the reachability that the connectivity service reports.
    /// </summary>
    public abstract class BaseViewModel : ObservableObject, IBaseViewModel
    {
        protected IWeakConnectivity _connectivityService;
        private bool _isListeningToConnectivity;
        private bool _isBusy;
        private string _title;

        public IDeviceInfoService Device { get; set; }

        /// <summary>
        /// A listener registered on the old service moves to the new one. Nothing is raised here:
        /// view models set it in their constructors, before their commands exist.
        /// </summary>
        public IWeakConnectivity ConnectivityService
        {
            set
            {
                var wasListening = _isListeningToConnectivity;
                UnRegisterConnectivityListener();
                _connectivityService = value;
                if (wasListening)
                    RegisterConnectivityListener();
            }
        }

        /// <summary>
        /// True while the device is online. Without a connectivity service the view model counts
        /// as reachable.
        /// </summary>
        public bool IsReachable => _connectivityService?.IsConnected ?? true;

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        /// <summary>
        /// Pages call this when they appear and UnRegisterConnectivityListener when they disappear,
        /// so IsReachable is raised on every connectivity change while the page is shown.
        /// </summary>
        public void RegisterConnectivityListener()
        {
            if (_isListeningToConnectivity || _connectivityService == null)
                return;

            _connectivityService.ConnectivityChanged += OnConnectivityChanged;
            _isListeningToConnectivity = true;
        }

        public void UnRegisterConnectivityListener()
        {
            if (!_isListeningToConnectivity)
                return;

            _connectivityService.ConnectivityChanged -= OnConnectivityChanged;
            _isListeningToConnectivity = false;
        }

        /// <summary>
        /// Pushed inside a navigation container unless a view model asks for something else.
        /// </summary>
        public virtual IPresentationOptions GetPresentationOptions() => new DefaultPresentationOptions();

        private void OnConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            OnPropertyChanged(nameof(IsReachable));
        }
    }

    /// <summary>
    /// Base for view models that receive typed navigation parameters through Init.
    /// </summary>
    public abstract class BaseViewModel<TNavigationParams> : BaseViewModel, IBaseViewModel<TNavigationParams> where TNavigationParams : class, INavParams
    {
        public abstract void Init(TNavigationParams navigationParams);
    }
}
