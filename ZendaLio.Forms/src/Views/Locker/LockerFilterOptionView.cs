/*
 * Builds a bottom sheet with rounded top corners that lists the filter options of a bound
 * FilterViewModel and lets the user pick them. Tapping an option row sets the view model's IsBusy
 * and asks that row's cell to toggle its option. Tapping close, show results or clear all only
 * raises an argument-less event, so the hosting page must act on the filter state. IsBusy is the
 * shared switch that hides the "Show Results" label and shows the looping loading animation in its
 * place. Bound Title, Description, ApplyButtonText and ClearButtonText values replace the literal
 * texts set here once a context is bound.
 */
using System;
using ZendaLio.Portable.ViewModels.Search;
using ZendaLio.Forms.ValueConverters;
using Lottie.Forms;
using ZendaLio.Forms.Views.ViewCells;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;

namespace ZendaLio.Forms.Views.Locker
{
    public class LockerFilterOptionView : ContentView
    {
        /// <summary>
        /// Raised when the show-results button is tapped, whether or not IsBusy is set, with
        /// EventArgs.Empty and this view as sender.
        /// </summary>
        public event EventHandler FilterEnabled;
        /// <summary>
        /// Raised by the clear-all button; this view does not reset any option itself.
        /// </summary>
        public event EventHandler FilterCleared;
        /// <summary>
        /// Raised by the close icon in the header row.
        /// </summary>
        public event EventHandler CloseTapped;

        /// <summary>
        /// Null unless a FilterViewModel is bound, which the tap handler below relies on.
        /// </summary>
        private FilterViewModel ViewModel => BindingContext as FilterViewModel;

        /// <summary>
        /// The whole tree is built once here, and its bindings resolve later when a BindingContext
        /// is assigned.
        /// </summary>
        public LockerFilterOptionView()
        {
            Build();
        }

        /// <summary>
        /// Setting IsBusy before the toggle makes the show-results label disappear and the loading
        /// animation appear at once. The sender is the tapped cell, because the gesture is attached
        /// per cell in the item template.
        /// </summary>
        private void OnFilterTapped(object sender, EventArgs e)
        {
            // Throws if the sheet has no FilterViewModel bound when an option is tapped.
            ViewModel.IsBusy = true;
            (sender as FilterOptionViewCell).ToggleCheckedState();
        }

        /// <summary>
        /// Only the content tree is set here; no handlers from outside are wired in.
        /// </summary>
        private void Build()
        {
            // Only the top corners are rounded (15, 15, 0, 0), so the sheet sits flush at the
            // bottom edge.
            Content = new PancakeView
            {
                Padding = new Thickness(0, 5, 0, 10),
                CornerRadius = new CornerRadius(15, 15, 0, 0),
                Content = new StackLayout
                {
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children =
                    {
                        new StackLayout
                        {
                            // Header row: close icon on the left, title centred across the row.
                            Margin = new Thickness(20,10,20,5),
                            Orientation = StackOrientation.Horizontal,
                            Children =
                            {
                                new ImageButton
                                {
                                    // The icon is as wide as the paragraph font size, and the
                                    // title's negative left margin of the same size cancels that
                                    // width. The title therefore centres on the full row rather
                                    // than on the space beside the icon.
                                    HeightRequest = Styles.ModularPageParagraphSize,
                                    WidthRequest = Styles.ModularPageParagraphSize,
                                    VerticalOptions = LayoutOptions.CenterAndExpand,
                                    BackgroundColor = Color.Transparent,
                                    Source = new FontImageSource
                                    {
                                        FontFamily = Styles.ThriveIconFontFamily,
                                        Glyph = "\uE805",
                                    }.SetDynamicResourceFluent(FontImageSource.ColorProperty,
                                        nameof(Styles.MetaTextColor))
                                }.Invoke(g => g.Clicked += (sender, e) => CloseTapped?.Invoke(this, EventArgs.Empty)),

                                new Label
                                {
                                    Text="Filter Type",
                                    Margin = new Thickness(-Styles.ModularPageParagraphSize, 0, 0, 0),
                                    FontSize = Styles.ModularPageParagraphSize,
                                    FontFamily = Styles.LatoSemibold,
                                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                                    VerticalOptions = LayoutOptions.CenterAndExpand
                                }.Bind(Label.TextProperty, nameof(ViewModel.Title))
                            }
                        },

                        new BoxView
                        {
                            Margin = new Thickness(20, 10),
                            HeightRequest = 1,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.Start,
                        }.SetDynamicResourceFluent(BackgroundColorProperty, nameof(Styles.CommentDividerColor)),

                        new Label
                        {
                            Text = "Please note: the filter(s) selected will display items uploaded within the choosen time period(s).",
                            Margin = new Thickness(20, 0, 20, 10),
                            FontSize = Styles.GeneralFontSize,
                            VerticalOptions = LayoutOptions.Start,
                        }.SetDynamicResourceFluent(Label.TextColorProperty, nameof(Styles.MetaTextColor))
                        .Bind(Label.TextProperty, nameof(ViewModel.Description)),

                        new CollectionView
                        {
                            SelectionMode = SelectionMode.None,
                            ItemTemplate = new DataTemplate(() =>
                            {
                                // Each item gets its own cell instance with its own tap gesture,
                                // so one handler serves every row and tells them apart by sender.
                                return new FilterOptionViewCell().TapGesture(g => g.Tapped += OnFilterTapped);
                            })
                        }.Bind(ItemsView.ItemsSourceProperty, nameof(ViewModel.FilterOptions)),

                        // Bottom border
                        new BoxView
                        {
                            Margin = new Thickness(0, 0, 0, 10),
                            HeightRequest = 1,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.End
                        }.SetDynamicResourceFluent(BackgroundColorProperty, nameof(Styles.CommentDividerColor)),

                        // "show results" button container
                        new PancakeView
                        {
                            Padding = new Thickness(12),
                            WidthRequest = 250,
                            HeightRequest = 37,
                            CornerRadius = 24,
                            Border = new Border { Color=Color.Transparent},
                            Margin = new Thickness(20, 10, 20, 0),
                            Style = Styles.FilterPancakeViewButton,
                            VerticalOptions= LayoutOptions.End,
                            HorizontalOptions= LayoutOptions.CenterAndExpand,
                            Content = new AbsoluteLayout
                            {
                                Children =
                                {
                                    new Label
                                    {
                                        // On Android the label is shifted up by 4 units inside the
                                        // 37-high button; other platforms use no margin.
                                        Margin = DeviceInfo.Platform == DevicePlatform.Android ? new Thickness(0, -4, 0, 0) : 0,
                                        Text="Show Results",
                                        TextColor = Color.White,
                                        FontFamily= Styles.LatoBold,
                                        FontSize= Styles.ModularPageParagraphSize,
                                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                                        VerticalOptions = LayoutOptions.CenterAndExpand
                                    }.AbsoluteBounds(0, 0, 1, 1).AbsoluteFlags(AbsoluteLayoutFlags.All)
                                    .Bind(Label.TextProperty, nameof(ViewModel.ApplyButtonText))
                                    .Bind(IsVisibleProperty, nameof(ViewModel.IsBusy)
                                        , converter : FuncValueConverters.BooleanNegation),
                                    new AnimationView
                                    {
                                        RepeatMode= Lottie.Forms.RepeatMode.Infinite,
                                        AutoPlay=true,
                                        HeightRequest = 50,
                                        WidthRequest=50,
                                        HorizontalOptions=LayoutOptions.FillAndExpand,
                                        Animation= "lottieanimations/loadinganimation/data.json"
                                    }.AbsoluteBounds(0, 0, 1, 1).AbsoluteFlags(AbsoluteLayoutFlags.All)
                                    .Bind(IsVisibleProperty, nameof(ViewModel.IsBusy))
                                }
                            }
                        }
                        .SetDynamicResourceFluent(BackgroundColorProperty, nameof(Styles.LinkBlueColor))
                        .TapGesture(g => g.Tapped += (sender, e) =>
                        {
                           // The event only signals the tap; reading the selected options is left
                           // to the subscriber.
                           FilterEnabled?.Invoke(this, EventArgs.Empty);
                        }),

                        new Button
                        {
                            Margin= new Thickness(0,10),
                            Text="Clear all",
                            Style=Styles.BorderlessButton,
                            FontSize=Styles.ModularPageParagraphSize,
                            HorizontalOptions= LayoutOptions.CenterAndExpand,
                            VerticalOptions = LayoutOptions.End,
                            BackgroundColor = Color.Transparent
                        }.Invoke(g => g.Clicked += (sender, e) =>
                         {
                             // Clearing is delegated entirely to the subscriber.
                             FilterCleared?.Invoke(this, EventArgs.Empty);
                         })
                        .Bind(Button.TextProperty, nameof(ViewModel.ClearButtonText))
                    }
                }
            }.SetDynamicResourceFluent(BackgroundColorProperty, nameof(Styles.TextBackgroundColor));
        }
    }
}
