/*
 * Builds a square hero card that shows a carousel of preview items with a page indicator, a
 * gradient scrim, a subtitle, a headline and a date/content-type strip layered over it in one
 * grid. The bindable IsLive flag follows the context's preview view model. When it turns true,
 * every item is marked live and a repeating timer advances the carousel every few seconds. When it
 * turns false, the timer is dropped and the position resets. The subtitle is not bound.
 * SetSubtitle recomputes it from the selected item whenever the context changes, the item count
 * changes or a swipe settles, and fades it out and back in.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ZendaLio.Forms.DataTemplateSelectors;
using ZendaLio.Forms.Triggers;
using ZendaLio.Forms.ValueConverters;
using ZendaLio.Portable.ViewModels.Content;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using static Xamarin.CommunityToolkit.Markup.GridRowsColumns;
using PanCarouselView = PanCardView.CarouselView;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Extensions;

namespace ZendaLio.Forms.Views.ListItemViews.Hero
{
    public sealed class HeroCarouselView : ContentView
    {
        /// <summary>
        /// Bound in the constructor to ContentPreviewItemsViewModel.IsLive on the binding context.
        /// OnPropertyChanged reacts to its changes to start or stop auto-scrolling.
        /// </summary>
        static readonly BindableProperty IsLiveProperty = BindableProperty.Create(nameof(IsLive), typeof(bool), typeof(HeroCarouselView),false, BindingMode.OneWay);
        public bool IsLive
        {
            get => (bool)GetValue(IsLiveProperty);
            set => SetValue(IsLiveProperty, value);
        }

        static readonly int _autoScrollTime = 6; //seconds
        /// <summary>
        /// Assigned when SubTitleLabel is built during Build. SetSubtitle writes its text directly
        /// because the label has no text binding.
        /// </summary>
        Label _subTitleLabel = null;
        
        /// <summary>
        /// Rows.Define&lt;HeroRow&gt; uses these values as grid row indices, so the enum order must
        /// match the order of the row tuples.
        /// </summary>
        enum HeroRow
        {
            CarouselIndicator = 0,
            FeaturedImage = 1,
            Subtitle = 2,
            Headline = 3,
            Date = 4
        }

        static readonly int _titleMaxLines = 2;
        /// <summary>
        /// The card is as wide as the screen minus both side margins and equally tall.
        /// FeaturedImage is a star row, so it absorbs whatever height the fixed and auto rows
        /// leave.
        /// </summary>
        static readonly double _imageWidth = Styles.ScreenWidth - (Styles.HorizontalMargin * 2);
        static readonly double _imageHeight = _imageWidth;
        static readonly double _verticalInnerMargin = 18;
        static readonly double _horizontalInnerMargin = 15;
        static readonly double _titleToContentTypePadding = 6;
        static readonly double _extraTitleRowHeightForScrim = 20;
        static readonly double _fontSizeToLabelHeightFactorGuess = 1.3; //Guess as to how much to scale the font size by to get the line height
        static readonly double _carouselIndicatorRowHeight = Styles.ButtonActivityIndicatorHeight;
        /// <summary>
        /// Estimated line height plus room for the scrim. With a 15-point font, for example, 15 *
        /// 1.3 + 20 = 39.5.
        /// </summary>
        static readonly double _subTitleHeight = Styles.ListTitleLabelFontSize * _fontSizeToLabelHeightFactorGuess + _extraTitleRowHeightForScrim;
        static readonly double _dateRowHeight = Styles.GeneralMetaFontSize * _fontSizeToLabelHeightFactorGuess + _verticalInnerMargin + _titleToContentTypePadding;
        static readonly double _indicatorFrameVerticalMargin = Styles.HorizontalMargin;

        /// <summary>
        /// Each access builds a new collection. The Date row reserves space for the date text, its
        /// padding and the bottom margin.
        /// </summary>
        RowDefinitionCollection RowsWithBottomContentEnabled => Rows.Define<HeroRow>(
            (HeroRow.CarouselIndicator, _carouselIndicatorRowHeight),
            (HeroRow.FeaturedImage , Star),
            (HeroRow.Subtitle, _subTitleHeight),
            (HeroRow.Headline , Auto),
            (HeroRow.Date, _dateRowHeight)
        ); 

        /// <summary>
        /// Same layout, but the Date row shrinks to only the bottom margin when nothing is shown
        /// there.
        /// </summary>
        RowDefinitionCollection RowsWithoutBottomContentEnabled => Rows.Define<HeroRow>(
            (HeroRow.CarouselIndicator, _carouselIndicatorRowHeight),
            (HeroRow.FeaturedImage , Star),
            (HeroRow.Subtitle, _subTitleHeight),
            (HeroRow.Headline , Auto),
           (HeroRow.Date, _verticalInnerMargin)
        ); 

        PanCarouselView _carousel;
        Grid _grid;

        ListItemViewModel ViewModel => BindingContext as ListItemViewModel;
        SingleInstanceTimer _autoScrollTimer;
        /// <summary>
        /// Last index the auto-scroller set or saw. A mismatch with the carousel's SelectedIndex
        /// means the selection moved by other means, so the next tick resyncs instead of advancing.
        /// </summary>
        int _autoScrollPosition = 0;

        public HeroCarouselView()
        {
            // Build runs before any binding context arrives, so _carousel, _grid and
            // _subTitleLabel exist by the time the handlers below use them.
            Build();
            this.Bind(IsLiveProperty, $"{nameof(ContentPreviewItemsViewModel)}.{nameof(ContentPreviewItemsViewModel.IsLive)}");
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Runs before the null check, so a cleared or foreign context still refreshes the
            // subtitle. With no items it becomes null.
            SetSubtitle().FireAndForgetSafeAsync();

            if (ViewModel is null)
                return;

            var viewModel = ViewModel;
            // The list maps its hero after it has appeared: the hero's preview appears with it.
            viewModel.ContentPreviewItemsViewModel?.AppearingCommand?.Execute(null);
            Device.BeginInvokeOnMainThread(() =>
            {
                // Picks the row set with room for the date/icons only when
                // ShouldDisplayDateOrIcons is true. A null value falls back to the compact rows.
                _grid.RowDefinitions = viewModel?.ShouldDisplayDateOrIcons ?? false ? RowsWithBottomContentEnabled : RowsWithoutBottomContentEnabled;
            });
        }
        
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            
            // Only changes to IsLive matter here. Other properties pass through to the base
            // handler.
            if (propertyName == IsLiveProperty.PropertyName)
            {
                if (IsLive)
                {
                    if (ViewModel?.ContentPreviewItemsViewModel is null)
                        return;
                    
                    foreach (var itemViewModel in ViewModel.ContentPreviewItemsViewModel.ItemViewModels)
                        itemViewModel.IsLive = true;
                    
                    // The getters read the carousel on each tick, so the timer sees the current
                    // selection and drag state rather than values captured now.
                    SetupAutoScrollTimer(() => _carousel.SelectedIndex, () => _carousel.IsUserInteractionRunning);
                    // Turns on animated auto-navigation half a second after going live. The
                    // continuation can run off the UI thread, so the change is marshalled to the
                    // main thread.
                    Task.Delay(500).ContinueWith(x => Device.BeginInvokeOnMainThread(() => _carousel.IsAutoNavigatingAnimationEnabled = true));
                }
                else
                {
                    // The timer is stopped before the null check, so auto-scrolling ends even when
                    // the preview view model is gone.
                    _autoScrollTimer?.Dispose();
                    _autoScrollTimer = null;
                    if (ViewModel?.ContentPreviewItemsViewModel is null)
                        return;
                    
                    foreach (var itemViewModel in ViewModel.ContentPreviewItemsViewModel.ItemViewModels)
                        itemViewModel.IsLive = false;

                    // Resetting to 0 matches a carousel back on its first item. Otherwise the
                    // first tick after going live again would see a mismatch and only resync.
                    _autoScrollPosition = 0;
                    Device.BeginInvokeOnMainThread(() => _carousel.IsAutoNavigatingAnimationEnabled = false);
                    _autoScrollTimer?.Dispose();
                    _autoScrollTimer = null;
                }
            }
        }

        /// <summary>
        /// Leaves exactly one item playing: all items are cleared first, then the settled item is
        /// set, even if it is not in the list.
        /// </summary>
        void SetVideoContentState(ContentPreviewItemViewModel currentItemViewModel)
        {
            if (ViewModel?.ContentPreviewItemsViewModel is null)
                return;
            
            foreach (var itemViewModel in ViewModel?.ContentPreviewItemsViewModel?.ItemViewModels)
                itemViewModel.IsPlaying = false;
            currentItemViewModel.IsPlaying = true;
        }

        /// <summary>
        /// The same interval serves as both the first delay and the repeat period. The item count
        /// is read fresh on each tick.
        /// </summary>
        void SetupAutoScrollTimer(Func<int> getCurrentPosition, Func<bool> getIsDragging)
            => _autoScrollTimer = new SingleInstanceTimer((x) =>
                                                          {
                                                              AutoScroll(getCurrentPosition, getIsDragging, () => ViewModel?.ContentPreviewItemsViewModel?.ItemViewModels?.Count);
                                                          }, null, TimeSpan.FromSeconds(_autoScrollTime), TimeSpan.FromSeconds(_autoScrollTime));

        void AutoScroll(Func<int> getCurrentPosition, Func<bool> getIsDragging, Func<int?> getListItemCount)
        {
            var listItemCount = getListItemCount();
            var currentPosition = getCurrentPosition();
            var isDragging = getIsDragging();

            // Any blocking condition skips this tick but records the current position, so a manual
            // swipe is adopted as the new starting point. The lifted == false and == true
            // comparisons only block when the view model actually holds that value.
            if (listItemCount <= 0 || _autoScrollPosition != currentPosition || BindingContext is null || ViewModel?.ContentPreviewItemsViewModel?.IsLive == false || ViewModel?.ContentPreviewItemsViewModel?.DisableScroll == true || ViewModel?.ContentPreviewItemsViewModel?.ShouldAutoScrollCarousel == false || isDragging)
            {
                _autoScrollPosition = currentPosition;
                return;
            }

            // Wraps to the first item after the last. With 3 items at index 2, (2 + 1) % 3 = 0. A
            // null count makes the lifted modulo null, and ?? turns it into 0.
            _autoScrollPosition = (currentPosition + 1) % listItemCount ?? 0;

            // The timer callback is not assumed to be on the UI thread, so the selection change is
            // posted to the main thread.
            Device.BeginInvokeOnMainThread(() => _carousel.SelectedIndex = _autoScrollPosition);
            
        }

        async Task SetSubtitle()
        {
            string subtitle = null;
            var items = ViewModel?.ContentPreviewItemsViewModel?.ItemViewModels;

            // An out-of-range index or missing item list leaves the subtitle null, which blanks
            // the label.
            if (_carousel.SelectedIndex >= 0 && _carousel.SelectedIndex < items?.Count)
            {
                var currentItem = items?.ElementAt(_carousel.SelectedIndex);
                subtitle = currentItem?.Title;

                if (subtitle != null)
                {
                    if (ViewModel?.IsListCarousel == true
                        && ViewModel?.ShouldDisplayDate == true
                    )
                    {
                        // The friendly date is appended only for list carousels that show dates,
                        // joined to the title by a spaced middle dot.
                        subtitle += "  ·  " + FuncValueConverters.ToFriendlyDate.Convert(currentItem.FriendlyDate, null, null, null);
                    }
                }
            }

            // An empty label is hidden instantly instead of fading, so only visible text gets the
            // fade-out before the new text fades in.
            if (string.IsNullOrWhiteSpace(_subTitleLabel.Text))
                _subTitleLabel.Opacity = 0;
            else
                await _subTitleLabel.FadeTo(0,150);

            _subTitleLabel.Text = subtitle;
            await _subTitleLabel.FadeTo(1,250, Easing.CubicInOut);
        }

        void Build()
        {
            // CarouselIndicator creates a new view on each access, so it is read once here to give
            // the carousel and the indicator frame the same instance.
            var indicator = CarouselIndicator;

            // Clips the grid to the card's rounded corners. FrameShadows then wraps it to add the
            // shadow.
            var _outerFrameLayout = new Frame
            {
                Padding = 0,
                HasShadow = false,
                IsClippedToBounds = true,
                CornerRadius = Styles.CardCornerRadius,
                Margin = new Thickness(Styles.HorizontalMargin, Styles.GeneralPadding),

                Content = HeroLayout(indicator)
            };

            Content = FluentLayoutHelpers.FrameShadows(_outerFrameLayout)
                .SetDynamicResourceFluent(BackgroundColorProperty, "SoftBackgroundColor");
        }

        Grid HeroLayout(IndicatorView indicator)
        {
            var grid = new Grid
            {
                RowSpacing = 0,
                WidthRequest = _imageWidth,
                HeightRequest = _imageHeight,
                RowDefinitions = RowsWithBottomContentEnabled,
                ColumnDefinitions = Columns.Define(
                    Star,
                    Auto,
                    Star
                ),
                Children =
                {
                    Carousel(indicator),
                    IndicatorFrame(indicator),
                    GraduatedFillView,
                    SubTitleLabel,
                    TitleLabel,
                    ContentTypeLayout
                }
            }
            .Assign(out _grid)
            .BindTapGesture(nameof(ViewModel.HandleTappedCommand));
            
            return grid;
        }

        /// <summary>
        /// Returns the existing carousel if one was built. Otherwise it creates one spanning all
        /// five rows and three columns, so the other children overlay it.
        /// </summary>
        PanCarouselView Carousel(IndicatorView indicator)
            => _carousel ?? new PanCarouselView
            {
                Margin = 0,
                Padding = 0,
                IsClippedToBounds = true,
                IndicatorView = indicator,
                IsViewReusingEnabled = false,
                ItemTemplate = new HeroCarouselDataTemplateSelector()
            }
            .Assign(out _carousel)
            .RowSpan(5).ColumnSpan(3)
            .SetDynamicResourceFluent(BackgroundColorProperty, "SoftBackgroundColor")
            .BindTapGesture(nameof(ViewModel.HandleTappedCommand))
            .Bind(PanCarouselView.IsPanSwipeEnabledProperty, nameof(ContentPreviewItemsViewModel) + "." + nameof(ContentPreviewItemsViewModel.DisableScroll), converter:FuncValueConverters.BooleanNegation)
            .Bind(PanCarouselView.ItemsSourceProperty, nameof(ContentPreviewItemsViewModel) + "." + nameof(ContentPreviewItemsViewModel.ItemViewModels))
            .Invoke(x => x.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(PanCarouselView.IsAutoInteractionRunning) || e.PropertyName == nameof(PanCarouselView.IsUserInteractionRunning))
                {
                    // Acts only once both automatic and user interaction have stopped, so video
                    // state and subtitle change once per settled item rather than during the
                    // transition.
                    if (s is PanCarouselView carousel && !carousel.IsAutoInteractionRunning && !carousel.IsUserInteractionRunning
                        && carousel.SelectedItem is ContentPreviewItemViewModel currentItemViewModel)
                    {
                        SetVideoContentState(currentItemViewModel);
                        SetSubtitle().FireAndForgetSafeAsync();
                    }
                }

                if(e.PropertyName == nameof(PanCarouselView.ItemsCount))
                {
                    SetSubtitle().FireAndForgetSafeAsync();
                    // An empty carousel is hidden, which leaves the card's soft background
                    // showing.
                    _carousel.IsVisible = _carousel.ItemsCount > 0;
                }
            });

        IndicatorView CarouselIndicator => new IndicatorView()
        {
            IndicatorColor = Color.White.MultiplyAlpha(0.5),
            SelectedIndicatorColor = Color.White
        }
            .Column(1)
            .Invoke(x => x.PropertyChanged += (s,e) =>
            {                
                // On platforms other than Android, a change in dot count forces a re-measure so
                // the Auto-width middle column resizes to fit the dots.
                if (e.PropertyName != nameof(IndicatorView.Count) || Device.RuntimePlatform == Device.Android)
                    return;

                (s as IndicatorView)?.InvalidateMeasureNonVirtual(Xamarin.Forms.Internals.InvalidationTrigger.MeasureChanged);
            });


        /// <summary>
        /// Starts fully transparent and fades in only when the indicator has more than one dot, so
        /// a single item shows no pager.
        /// </summary>
        CornerRadiusHalfHeightFrame IndicatorFrame(IndicatorView indicator)
            => new CornerRadiusHalfHeightFrame()
            {
                Opacity = 0,
                Margin = new Thickness(0,_indicatorFrameVerticalMargin),
                Padding = FluentLayoutHelpers.OnPlatform(new Thickness(0), new Thickness(2,0)),
                BackgroundColor = Styles.ScrimGradientDarkColor.MultiplyAlpha(0.3),
                Content = indicator,
                Triggers = {
                    new DataTrigger(typeof(CornerRadiusHalfHeightFrame))
                    {
                        Binding = new Binding(nameof(CarouselIndicator.Count),converter:new FuncConverter<int,bool>(count => count > 1), source: indicator),
                        Value = true,
                        EnterActions =
                        {
                            new FadeAnimationTrigger { FadeFrom = 0, FadeTo = 1 }
                        }
                    }
                }
            }.Column(1);

        /// <summary>
        /// Covers every row below the indicator row. It stays hidden unless DisplayGradients binds
        /// it visible.
        /// </summary>
        VerticalGraduatedFillView GraduatedFillView => new VerticalGraduatedFillView()
        {
            IsVisible = false,
            Style = Styles.LightToDarkScrim
        }
            .Row(HeroRow.FeaturedImage)
            .RowSpan(4)
            .ColumnSpan(3)
            .Bind(IsVisibleProperty, nameof(ViewModel.DisplayGradients));

        /// <summary>
        /// Bound to the list item's own Title, not the selected carousel item. It is limited to two
        /// lines with tail truncation. Being input-transparent lets taps reach the grid and
        /// carousel gestures.
        /// </summary>
        Label TitleLabel => new Label()
        {
            MaxLines = _titleMaxLines,
            Margin = new Thickness(_horizontalInnerMargin, 0, _horizontalInnerMargin, 0),
            Style = Styles.LightListHeroTitleLabel,
            LineBreakMode = LineBreakMode.TailTruncation,
            VerticalTextAlignment = TextAlignment.End,
            InputTransparent = true
        }
        .Bind(Label.TextProperty, nameof(ViewModel.Title))
        .Row(HeroRow.Headline)
        .ColumnSpan(3);

        /// <summary>
        /// Single line, truncated in the middle. Its text comes only from SetSubtitle.
        /// </summary>
        Label SubTitleLabel => new Label()
        {
            MaxLines = 1,
            Margin = new Thickness(_horizontalInnerMargin, 0, _horizontalInnerMargin, _titleToContentTypePadding - 2),
            Style = Styles.LightListTitleLabel,
            LineBreakMode = LineBreakMode.MiddleTruncation,
            VerticalTextAlignment = TextAlignment.End,
            InputTransparent = true
        }
        .Assign(out _subTitleLabel)
        .Row(HeroRow.Subtitle)
        .ColumnSpan(3);

        /// <summary>
        /// Sits in the Date row, aligned to its bottom. The row's height is switched between full
        /// and compact in OnBindingContextChanged.
        /// </summary>
        DateAndContentLayout ContentTypeLayout => new HeroDateAndContentLayout()
        {
            Margin = new Thickness(_horizontalInnerMargin, 0, _horizontalInnerMargin, _verticalInnerMargin),
            Orientation = StackOrientation.Horizontal,
            VerticalOptions = LayoutOptions.End,
            InputTransparent = true
        }
        .Row(HeroRow.Date)
        .ColumnSpan(3);

    }
}
