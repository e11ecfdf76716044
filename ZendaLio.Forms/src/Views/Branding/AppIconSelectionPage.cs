/*
 * Page for choosing the launcher icon set. Two collection views share one item template and one
 * two-way SelectedItem binding to SelectAppIcon, so a selection in either list writes the same
 * view model property. The first list holds only the organisation's preferred set, and the second
 * holds every set except None. Each item template binds to the item itself, so the AppIconSet
 * value is the icon source and its name is the label text. The title and the texts come from
 * AppIconSelectionViewModel, whose appearing command runs each time the page shows.
 */
using System;
using System.Linq;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels.Branding;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.Branding
{
    /// <summary>
    /// The choice of the app's launcher icon: the organisation's icon, then every icon set; a tap
    /// selects one, and confirm sets it where it differs from the icon the device shows.
    /// </summary>
    public sealed class AppIconSelectionPage : BaseContentPage
    {
        /// <summary>
        /// Null unless the BindingContext is an AppIconSelectionViewModel.
        /// </summary>
        AppIconSelectionViewModel ViewModel => BindingContext as AppIconSelectionViewModel;

        public AppIconSelectionPage()
        {
            // The page title follows the view model's Title rather than a fixed string.
            this.Bind(TitleProperty, nameof(AppIconSelectionViewModel.Title));

            // The first list's source converts the nullable OrgPreferedAppIcon into an array: a
            // value gives a single item, and null gives an empty array, so that list is empty when
            // the organisation has no preferred set. The second list is filled once from the enum
            // values and is never rebound.
            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Padding = Styles.GeneralPadding,
                    Children =
                    {
                        new Label { FontAttributes = FontAttributes.Bold }.Bind(nameof(AppIconSelectionViewModel.AppIconSelectionTitle)),
                        new Label().Bind(nameof(AppIconSelectionViewModel.AppIconSelectionExplanation)),
                        new Label { FontAttributes = FontAttributes.Bold }.Bind(nameof(AppIconSelectionViewModel.OrgSelectedAppIconText)),
                        new Label().Bind(nameof(AppIconSelectionViewModel.OrgSelectedAppIconExplanation)),
                        Icons().Bind<CollectionView, AppIconSet?, object>(ItemsView.ItemsSourceProperty, nameof(AppIconSelectionViewModel.OrgPreferedAppIcon), convert: icon => icon.HasValue ? new object[] { icon.Value } : new object[0]),
                        new Label { FontAttributes = FontAttributes.Bold }.Bind(nameof(AppIconSelectionViewModel.AllAppIconText)),
                        Icons().Invoke(icons => icons.ItemsSource = Enum.GetValues(typeof(AppIconSet)).Cast<AppIconSet>().Where(icon => icon != AppIconSet.None).ToList()),
                        new Button()
                            .Bind(Button.TextProperty, nameof(AppIconSelectionViewModel.ConfirmSelectionButtonText))
                            .Bind(Button.CommandProperty, nameof(AppIconSelectionViewModel.ConfirmSelectionCommand))
                    }
                }
            };
        }

        /// <summary>
        /// Icon sets, each its icon (the mipmap named after it) and its name; a tap selects it.
        /// </summary>
        static CollectionView Icons() => new CollectionView
        {
            SelectionMode = SelectionMode.Single,
            ItemTemplate = new DataTemplate(() => new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new AppIconView { WidthRequest = 48, HeightRequest = 48 }.Bind(AppIconView.IconSourceProperty, "."),
                    new Label { VerticalOptions = LayoutOptions.Center }.Bind(".")
                }
            })
        }
        .Bind(SelectableItemsView.SelectedItemProperty, nameof(AppIconSelectionViewModel.SelectAppIcon), BindingMode.TwoWay);

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance; without a matching view model nothing runs.
            ViewModel?.AppearingCommand.Execute(null);
        }
    }
}
