/*
 * Shows the reply choices for an event in a centred frame on a popup page from Rg.Plugins.Popup,
 * bound to a PlannerEventRsvpPopupViewModel. The attending and not-attending buttons run the same
 * UpdateAttendingStatusCommand and differ only by the AttendingStatus they pass as its parameter,
 * while submit runs RsvpToEventCommand. When the popup appears, the existing status is fetched;
 * when it disappears, the view model's OnDisappearing is called.
 */
using Rg.Plugins.Popup.Pages;
using ZendaLio.Portable.Models.Planner.Statuses;
using ZendaLio.Portable.ViewModels.Planner;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views.Planner
{
    /// <summary>
    /// The reply to an event: attending or not, and submit; why the user cannot reply, when the
    /// event says so. The reply already given is loaded when the popup appears.
    /// </summary>
    public sealed class PlannerEventRsvpPopupPage : PopupPage
    {
        PlannerEventRsvpPopupViewModel ViewModel => BindingContext as PlannerEventRsvpPopupViewModel;

        public PlannerEventRsvpPopupPage()
        {
            // Content is built directly in the constructor, and the controls get their values only
            // once a PlannerEventRsvpPopupViewModel is the binding context. The status label shows
            // only when StatusMessage is neither null nor empty.
            Content = new Frame
            {
                VerticalOptions = LayoutOptions.Center,
                Margin = Styles.HorizontalMargin,
                Content = new StackLayout
                {
                    Children =
                    {
                        new Label()
                            .Bind(nameof(PlannerEventRsvpPopupViewModel.StatusMessage))
                            .Bind<Label, string, bool>(IsVisibleProperty, nameof(PlannerEventRsvpPopupViewModel.StatusMessage), convert: message => !string.IsNullOrEmpty(message)),
                        new Button { CommandParameter = AttendingStatus.Attending }
                            .Bind(Button.TextProperty, nameof(PlannerEventRsvpPopupViewModel.IAmAttendingText))
                            .Bind(Button.CommandProperty, nameof(PlannerEventRsvpPopupViewModel.UpdateAttendingStatusCommand)),
                        new Button { CommandParameter = AttendingStatus.NotAttending }
                            .Bind(Button.TextProperty, nameof(PlannerEventRsvpPopupViewModel.NotAttendingText))
                            .Bind(Button.CommandProperty, nameof(PlannerEventRsvpPopupViewModel.UpdateAttendingStatusCommand)),
                        new Button()
                            .Bind(Button.TextProperty, nameof(PlannerEventRsvpPopupViewModel.SubmitButtonText))
                            .Bind(Button.CommandProperty, nameof(PlannerEventRsvpPopupViewModel.RsvpToEventCommand))
                    }
                }
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs each time the popup appears, so the choice starts from the reply already given.
            ViewModel?.CheckExistingAttendingStatusCommand.Execute(null);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            ViewModel?.OnDisappearing();
        }
    }
}
