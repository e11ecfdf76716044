/*
 * Defines a reusable base view for a form field where the user attaches media files. It shows an
 * add button, a divider, an error banner and a flex layout that renders one item view per file.
 * Subclasses supply the root layout, the per-item view and the icon, and call Build to make that
 * layout the content. The UI properties create each control and keep it in a private field. The
 * bindable-property callbacks then push new values into those controls. On each binding-context
 * change the view subscribes to the view model's media collection, hides the add button once the
 * file count reaches MaxFileCount, and passes theme changes to the themeable item views.
 */
using System.Linq;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using ZendaLio.Portable;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.ViewModels.FormElements;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Services;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Essentials;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Subclasses must compose RootView from the UI properties below and call Build, because Build
    /// is the only place Content is set and the callbacks expect the stored controls to exist.
    /// </summary>
    public abstract class BaseSelectionElement<TTemplateView> : ContentView, IThemeable
        where TTemplateView : BaseTemplateView
    {
        #region Bindable Properties
        /// <summary>
        /// Most bindable properties here default to TwoWay and register a callback that writes into
        /// a control held in a private field; that field stays null until its UI property is read,
        /// so changing the property earlier throws a NullReferenceException in the callback.
        /// </summary>
        public static readonly BindableProperty FileButtonTextProperty =
            BindableProperty.Create(nameof(FileButtonText),
                                    typeof(string),
                                    typeof(BaseSelectionElement<TTemplateView>),
                                    defaultBindingMode: BindingMode.TwoWay,
                                    propertyChanged: OnFileButtonTextPropertyPropertyChanged);

        public static readonly BindableProperty ImageButtonSourceProperty =
        BindableProperty.Create(nameof(ImageButtonSource),
                                 typeof(string),
                                 typeof(BaseSelectionElement<TTemplateView>),
                                 defaultBindingMode: BindingMode.TwoWay,
                                 propertyChanged: OnImageButtonSourcePropertyChanged);

        public static BindableProperty ErrorProperty = BindableProperty.Create("Error",
                                                          typeof(string),
                                                          typeof(BaseSelectionElement<TTemplateView>),
                                                          defaultBindingMode: BindingMode.TwoWay,
                                                          propertyChanged: OnErrorPropertyChanged);

        /// <summary>
        /// Null, the default, means no limit, and OnCollectionChanged then always keeps the add
        /// button visible.
        /// </summary>
        public static BindableProperty MaxFileCountProperty = BindableProperty.Create(nameof(MaxFileCount),
                                                          typeof(int?),
                                                          typeof(BaseSelectionElement<TTemplateView>),
                                                          defaultBindingMode: BindingMode.TwoWay,
                                                          propertyChanged: OnMaxFileCountPropertyChanged);

        /// <summary>
        /// Defaults to true so the add button and divider show before the media collection changes.
        /// </summary>
        public static BindableProperty AddFileButtonVisibilityProperty = BindableProperty.Create(nameof(AddFileButtonVisibility),
                                                          typeof(bool),
                                                          typeof(BaseSelectionElement<TTemplateView>),
                                                          defaultValue: true,
                                                          defaultBindingMode: BindingMode.TwoWay,
                                                          propertyChanged: OnAddFileButtonVisibilityPropertyChanged);

        /// <summary>
        /// Defaults to false, matching the FlexLayout, which is also created hidden.
        /// </summary>
        public static BindableProperty SelectedImageContainerVisibilityProperty = BindableProperty.Create(nameof(SelectedImageContainerVisibility),
                                                          typeof(bool),
                                                          typeof(BaseSelectionElement<TTemplateView>),
                                                          defaultValue: false,
                                                          defaultBindingMode: BindingMode.TwoWay,
                                                          propertyChanged: OnSelectedImageContainerVisibilityPropertyChanged);

        public static readonly BindableProperty AddCommandProperty =
            BindableProperty.Create(nameof(AddCommand),
                                    typeof(IAsyncCommand),
                                    typeof(BaseSelectionElement<TTemplateView>),
                                    defaultBindingMode: BindingMode.TwoWay,
                                    propertyChanged: OnAddCommandPropertyChanged);

        public static readonly BindableProperty ValidateFormCommandProperty =
            BindableProperty.Create(nameof(ValidateFormFilesCommand),
                                    typeof(ICommand),
                                    typeof(BaseSelectionElement<TTemplateView>),
                                    defaultBindingMode: BindingMode.TwoWay,
                                    propertyChanged: OnValidateFormCommandPropertyChanged);

        public static readonly BindableProperty DiscardCommandProperty =
            BindableProperty.Create(nameof(DiscardCommand),
                                    typeof(ICommand),
                                    typeof(BaseSelectionElement<TTemplateView>),
                                    defaultBindingMode: BindingMode.TwoWay,
                                    propertyChanged: OnDiscardCommandPropertyChanged);

        public static BindableProperty MediaFilesProperty = BindableProperty.Create(nameof(MediaFiles),
                                                          typeof(ObservableRangeCollection<IMediaPickerResult>),
                                                          typeof(BaseSelectionElement<TTemplateView>),
                                                          defaultBindingMode: BindingMode.TwoWay,
                                                          propertyChanged: OnMediaFilesPropertyChanged);

        /// <summary>
        /// A change calls EnableTheme on this view, which reaches only the themeable item views
        /// already in the flex layout.
        /// </summary>
        public static readonly BindableProperty ThemeProperty =
           BindableProperty.Create(nameof(Theme),
                                   typeof(ViewTheme),
                                   typeof(BaseSelectionElement<TTemplateView>),
                                   defaultValue: ViewTheme.Default,
                                   defaultBindingMode: BindingMode.TwoWay,
                                   propertyChanged: OnThemePropertyChanged);

        /// <summary>
        /// Typed as object, but OnItemsSourcePropertyChanged only uses a RangeObservableCollection
        /// of IMediaPickerResult; any other value reaches the layout as null.
        /// </summary>
        public static BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource),
                                                          typeof(object),
                                                          typeof(BaseSelectionElement<TTemplateView>),
                                                          defaultBindingMode: BindingMode.TwoWay,
                                                          propertyChanged: OnItemsSourcePropertyChanged);
        #endregion

        #region Properties
        public string FileButtonText
        {
            // The null-conditional call returns null when no text has been set.
            get => GetValue(FileButtonTextProperty)?.ToString();
            set => SetValue(FileButtonTextProperty, value);
        }

        public string ImageButtonSource
        {
            get => GetValue(ImageButtonSourceProperty)?.ToString();
            set => SetValue(ImageButtonSourceProperty, value);
        }

        public ObservableRangeCollection<IMediaPickerResult> MediaFiles
        {
            // The as cast yields null when the stored value is not that collection type.
            get => GetValue(MediaFilesProperty) as ObservableRangeCollection<IMediaPickerResult>;
            set => SetValue(MediaFilesProperty, value);
        }

        public string Error
        {
            get => (string)GetValue(ErrorProperty);
            set => SetValue(ErrorProperty, value);
        }

        public int? MaxFileCount
        {
            get => (int?)GetValue(MaxFileCountProperty);
            set => SetValue(MaxFileCountProperty, value);
        }

        public bool AddFileButtonVisibility
        {
            get => (bool)GetValue(AddFileButtonVisibilityProperty);
            set => SetValue(AddFileButtonVisibilityProperty, value);
        }

        public bool SelectedImageContainerVisibility
        {
            get => (bool)GetValue(SelectedImageContainerVisibilityProperty);
            set => SetValue(SelectedImageContainerVisibilityProperty, value);
        }

        public IAsyncCommand AddCommand
        {
            get => (IAsyncCommand)GetValue(AddCommandProperty);
            set => SetValue(AddCommandProperty, value);
        }

        public ICommand ValidateFormFilesCommand
        {
            get => (ICommand)GetValue(ValidateFormCommandProperty);
            set => SetValue(ValidateFormCommandProperty, value);
        }

        public ICommand DiscardCommand
        {
            get => (ICommand)GetValue(DiscardCommandProperty);
            set => SetValue(DiscardCommandProperty, value);
        }

        public ViewTheme Theme
        {
            get => (ViewTheme)GetValue(ThemeProperty);
            set => SetValue(ThemeProperty, value);
        }

        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);

            set
            {
                SetValue(ItemsSourceProperty, value);
            }
        }
        #endregion 

        // We have to hide FlexLayout because cell with 2 elements will take more space than needed in non-selected state.
        // Also, its ugly.
        protected Xamarin.Forms.BoxView _separator;
        /// <summary>
        /// Each read of a UI property builds a new control and overwrites its field here, so the
        /// callbacks update only the most recently built control, which must be the one placed in
        /// RootView.
        /// </summary>
        private RoundedButton _addFileRoundedButton;
        private ErrorBannerView _errorView;
        private Xamarin.Forms.BoxView _divider;
        private FlexLayout _flexLayout;
        /// <summary>
        /// Remembers the collection holding the handler so the next binding-context change can
        /// detach it.
        /// </summary>
        private ObservableCollection<IMediaPickerResult> _subscribedCollection;


        /// <summary>
        /// Null when BindingContext is not a BaseItemSelectionElementViewModel;
        /// OnBindingContextChanged then subscribes to nothing.
        /// </summary>
        protected BaseItemSelectionElementViewModel ViewModel => BindingContext as BaseItemSelectionElementViewModel;

        /// <summary>
        /// Resolved from the container once per instance, as the object is constructed.
        /// </summary>
        protected readonly ILocalisationStore _localisationStore = Container.Instance.Retrieve<ILocalisationStore>();


        /// <summary>
        /// Called by the DataTemplate factory set in OnItemsSourcePropertyChanged each time the
        /// flex layout needs an item view.
        /// </summary>
        protected abstract BaseTemplateView FileView { get; }

        protected abstract string IconGlyph { get; }

        protected abstract StackLayout RootView { get;  }

        protected virtual void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var imagesCollection = sender as RangeObservableCollection<IMediaPickerResult>;
            var collectionCount = imagesCollection?.Count;
            var maxFilesCount = MaxFileCount;
            // With no MaxFileCount set the add button stays visible. Otherwise a null count hides it,
            // as when the sender is not a RangeObservableCollection. With a limit of 3,
            // counts 0 to 2 show it and 3 hides it.
            AddFileButtonVisibility = !maxFilesCount.HasValue || (collectionCount.HasValue && collectionCount < maxFilesCount);
        }

        /// <summary>
        /// Detaches from the previous collection before attaching to the new one, so an old view
        /// model's collection cannot keep toggling this view.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (_subscribedCollection != null)
            {
                _subscribedCollection.CollectionChanged -= OnCollectionChanged;
                _subscribedCollection = null;
            }
            if (ViewModel?.MediaFiles?.Value != null)
            {
                // The cast is direct, so a Value that is not an ObservableCollection of
                // IMediaPickerResult throws InvalidCastException; removing the handler before
                // adding it keeps it from being attached twice.
                var observableCollection = (ObservableCollection<IMediaPickerResult>)ViewModel.MediaFiles.Value;
                observableCollection.CollectionChanged -= OnCollectionChanged;
                observableCollection.CollectionChanged += OnCollectionChanged;
                _subscribedCollection = observableCollection;
            }
        }

        /// <summary>
        /// Removing from the view model's collection raises CollectionChanged, so when it is the
        /// subscribed collection OnCollectionChanged re-evaluates the add button.
        /// </summary>
        protected void RemoveItem(IMediaPickerResult mediaPickerResult)
        {
            (ViewModel.MediaFiles.Value as ObservableCollection<IMediaPickerResult>)?.Remove(mediaPickerResult);
        }

        #region Methods
        public BaseSelectionElement()
        {
        }

        protected abstract bool HasFilesUploadedLabel { get; }

        /// <summary>
        /// Maps a ViewTheme onto the target's matching Enable method; any value outside the three
        /// named ones falls back to the default theme.
        /// </summary>
        public void EnableTheme(IThemeable themeable, ViewTheme theme)
        {
            switch (theme)
            {
                case ViewTheme.Default:
                    themeable.EnableDefaultTheme();
                    break;
                case ViewTheme.Light:
                    themeable.EnableLightTheme();
                    break;
                case ViewTheme.Dark:
                    themeable.EnableDarkTheme();
                    break;
                default:
                    themeable.EnableDefaultTheme();
                    break;
            }
        }
        #endregion

        #region BindableProperty Change Methods
        /// <summary>
        /// The add button and the divider are always shown or hidden together.
        /// </summary>
        static void OnAddFileButtonVisibilityPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is BaseSelectionElement<TTemplateView> selectionElement)
            {
                var addVisible = (bool)newValue;
                selectionElement._addFileRoundedButton.IsVisible = addVisible;
                selectionElement._divider.IsVisible = addVisible;
                
            }
        }

        static void OnSelectedImageContainerVisibilityPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is BaseSelectionElement<TTemplateView> selectionElement)
            {
                selectionElement._flexLayout.IsVisible = (bool)newValue;
            }
        }

        /// <summary>
        /// Only a value whose text parses as an int is written back to MaxFileCount; null leaves
        /// the property null, which OnCollectionChanged treats as no limit.
        /// </summary>
        static void OnMaxFileCountPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var isNumeric = int.TryParse(newValue?.ToString(), out var result);
            if (isNumeric)
            {
                if (bindable is BaseSelectionElement<TTemplateView> selectionElement)
                {
                    selectionElement.MaxFileCount = result;
                }
            }
        }

        /// <summary>
        /// Any non-null Error shows the banner with that text and puts the divider into its error
        /// visual state; null hides the banner, clears its text and returns the divider to its
        /// normal state.
        /// </summary>
        static void OnErrorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is BaseSelectionElement<TTemplateView> selectionElement)
            {
                if (selectionElement.Error != null)
                {
                    selectionElement._errorView.Text = selectionElement.Error;
                    selectionElement._errorView.IsVisible = true;
                    VisualStateManager.GoToState(selectionElement._divider, Styles.ErrorState);
                }
                else
                {
                    selectionElement._errorView.IsVisible = false;
                    selectionElement._errorView.Text = null;
                    VisualStateManager.GoToState(selectionElement._divider, Styles.NormalState);
                }
            }
        }

        /// <summary>
        /// The button first takes FileButtonText when it is built; later changes reach the existing
        /// button through this callback.
        /// </summary>
        static void OnFileButtonTextPropertyPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is BaseSelectionElement<TTemplateView> bindableObject)
            {
                bindableObject._addFileRoundedButton.ButtonText = newValue?.ToString();
            }
        }

        /// <summary>
        /// Sets the button's IconGlyph, replacing the IconGlyph value the subclass supplied when
        /// the button was built.
        /// </summary>
        static void OnImageButtonSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is BaseSelectionElement<TTemplateView> bindableObject)
            {
                bindableObject._addFileRoundedButton.IconGlyph = newValue?.ToString();
            }
        }

        static void OnAddCommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is BaseSelectionElement<TTemplateView> view)
            {
                view.AddCommand = newValue as IAsyncCommand;
            }
        }

        static void OnValidateFormCommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is BaseSelectionElement<TTemplateView> view)
            {
                view.ValidateFormFilesCommand = newValue as ICommand;
            }
        }

        static void OnDiscardCommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is BaseSelectionElement<TTemplateView> view)
            {
                view.DiscardCommand = newValue as ICommand;
            }
        }

        /// <summary>
        /// Relies on the bindable also being IThemeable, which this class always is, so a Theme
        /// change always calls EnableTheme with the new value.
        /// </summary>
        static void OnThemePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is IThemeable view)
            {
                if (newValue is ViewTheme viewTheme)
                {
                    view.EnableTheme(view, viewTheme);
                }
            }
        }

        static void OnMediaFilesPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is IThemeable view)
            {
                if (newValue is ViewTheme viewTheme)
                {
                    view.EnableTheme(view, viewTheme);
                }
            }
        }

        /// <summary>
        /// Resets the item template on every ItemsSource change, then binds the flex layout to the
        /// new collection; each item gets whatever FileView returns when the template runs.
        /// </summary>
        static void OnItemsSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is BaseSelectionElement<TTemplateView> bindableObject)
            {
                BindableLayout.SetItemTemplate(
                    bindableObject._flexLayout,
                    new DataTemplate(() => { return bindableObject.FileView; }));
                BindableLayout.SetItemsSource(bindableObject._flexLayout, newValue as RangeObservableCollection<IMediaPickerResult>);
            }
        }

        #endregion

        #region IThemeable
        /// <summary>
        /// Themes only the item views present at the time of the call; items added later keep their
        /// own theme until the next theme change.
        /// </summary>
        public void EnableDefaultTheme()
        {
            foreach (var child in _flexLayout.Children.OfType<IThemeable>())
            {
                child.EnableDefaultTheme();
            }
        }

        public void EnableDarkTheme()
        {
            foreach (var child in _flexLayout.Children.OfType<IThemeable>())
            {
                child.EnableDarkTheme();
            }
        }

        public void EnableLightTheme()
        {
            foreach (var child in _flexLayout.Children.OfType<IThemeable>())
            {
                child.EnableLightTheme();
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Subclasses call this once RootView can be built; RootView is read here, so the controls
        /// it composes are created and stored at this point.
        /// </summary>
        protected void Build()
        {
            Content = RootView;
        }
        #endregion

        #region UI
        /// <summary>
        /// Starts hidden and is shown only through SelectedImageContainerVisibility.
        /// </summary>
        protected FlexLayout FlexLayout => new FlexLayout
        {
            Margin = 0,
            IsVisible = false,
            Direction = FlexDirection.Row,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
        }.Assign(out _flexLayout);

        /// <summary>
        /// Tapping runs AddCommand with true as its parameter, and a tap does nothing while
        /// AddCommand is null; the icon and text are copied from IconGlyph and FileButtonText at
        /// build time.
        /// </summary>
        protected RoundedButton AddFileRoundedButton =>
            new RoundedButton
            {
                WidthRequest = 360,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.End,
                IconGlyph = IconGlyph,
                ButtonText = FileButtonText,
                ElementPadding = new Thickness(50, 0),
            }
            .Assign(out _addFileRoundedButton)
            .TapGesture(g =>
            {
                g.Tapped += (_, _) => AddCommand?.Execute(true);
            });

        /// <summary>
        /// Starts hidden; OnErrorPropertyChanged shows it once Error is set.
        /// </summary>
        protected ErrorBannerView ErrorView => new ErrorBannerView
        {
            Margin = new Thickness(3f, 7f, 3f, 0f),
            IsVisible = false,
            ShowFieldIndicator = true
        }.Assign(out _errorView);

        /// <summary>
        /// The colour comes from the FieldDividerColor dynamic resource, so it follows changes to
        /// that resource, and the error visual state is applied to this box.
        /// </summary>
        protected BoxView Divider =>
            new BoxView
            {
                IsVisible = true,
                HeightRequest = 1,
                Margin = new Thickness(0, 20, 0, 0),
            }
            .Assign(out _divider)
            .SetDynamicResourceFluent(BoxView.BackgroundColorProperty, "FieldDividerColor");

        /// <summary>
        /// Starts hidden and is exposed to subclasses through the protected _separator field, so a
        /// subclass can show it.
        /// </summary>
        protected BoxView Separator =>
            new BoxView
            {
                IsVisible = false,
                HeightRequest = 1,
                Margin = new Thickness(0, 20),
            }
            .Assign(out _separator)
            .SetDynamicResourceFluent(BoxView.BackgroundColorProperty, "FieldDividerColor");
        #endregion
    }
}
