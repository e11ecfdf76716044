/*
 * Shows native Android alert dialogs for the shared alert service and turns each button tap or
 * cancel into the result of a Task<string>. Each dialog method builds an AlertDialog on the
 * activity returned by the platform service and wires its buttons to a TaskCompletionSource. It
 * then shows the dialog and returns the task at once, without waiting for the user. The task
 * completes with the tapped button's label or the typed text, or with null when the dialog is
 * cancelled or dismissed by a tap outside it. Both two-action overloads go through one private
 * helper, which puts the destructive action on the positive button.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using ZendaLio.Forms;
using ZendaLio.Forms.Services;
using ZendaLio.Forms.Views;
using ZendaLio.Portable;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Services;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

namespace Platform.Library.Droid.Services
{
    public class AlertService : ZendaLio.Forms.Services.AlertService
    {
        /// <summary>
        /// Converts point sizes to pixels for the input dialog's layout.
        /// </summary>
        private IScalingService _scalingService;
        private IPlatformService _platformService;

        public AlertService(ILocalisationStore localisationService, IScalingService scalingService, IPlatformService platformService) : base(localisationService)
        {
            _scalingService = scalingService;
            _platformService = platformService;
        }

        /// <summary>
        /// The task completes with destructiveAction, action or null, whichever the user picks
        /// first. The destructive label goes on the positive button and action on the negative one.
        /// </summary>
        private Task<string> DisplayAlertWithMultiplePositiveActions(string title, string message, string action, string destructiveAction)
        {
            var taskCompletionSource = new TaskCompletionSource<string>();

            var alert = new AlertDialog.Builder(_platformService.GetCurrentActivity());
            alert.SetTitle(title);
            alert.SetMessage(message);

            alert.SetPositiveButton(destructiveAction, (senderAlert, args) =>
            {
                taskCompletionSource.SetResult(destructiveAction);
            });

            // Top button is mapped to Negative
            alert.SetNegativeButton(action, (senderAlert, args) =>
            {
                taskCompletionSource.SetResult(action);
            });

            var dialog = alert.Create();

            // Tapping outside the dialog cancels it, and CancelEvent then completes the task with
            // null, so the awaiting caller is not left waiting.
            dialog.SetCanceledOnTouchOutside(true);
            dialog.CancelEvent += (o, e) => taskCompletionSource.SetResult(null);
            dialog.Show();
            // The positive button's text colour is set only after Show, once the dialog has built
            // its buttons.
            dialog.GetButton((int)DialogButtonType.Positive).SetTextColor(new Color(Colors.ConfirmAction.ToArgb()));

            return taskCompletionSource.Task;
        }

        /// <summary>
        /// Builds a vertical layout for the dialog. It holds a padded container 150 points high
        /// with a full-size, background-less EditText aligned to the top, then a 1-point divider,
        /// then 12 points of bottom padding. The positive button yields the typed text; the
        /// localised Cancel button, a cancel or a tap outside yields null.
        /// </summary>
        public override Task<string> DisplayAlertWithInput(string title, string placeholder, string action)
        {
            var taskCompletionSource = new TaskCompletionSource<string>();

            var textInputDialog = new AlertDialog.Builder(_platformService.GetCurrentActivity());
            textInputDialog.SetTitle(title);

            var textInput = new EditText(_platformService.GetCurrentActivity())
            {
                Hint = placeholder,
                LayoutParameters = new Android.Widget.LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent),
                Background = null,
                Gravity = GravityFlags.Top
            };

            var layout = new Android.Widget.LinearLayout(_platformService.GetCurrentActivity())
            {
                Orientation = Android.Widget.Orientation.Vertical
            };

            var layoutTextContainer = new Android.Widget.LinearLayout(_platformService.GetCurrentActivity())
            {
                LayoutParameters = new Android.Widget.LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)_scalingService.PointsToPixels(150))
            };
            // 24 points of horizontal and 8 points of vertical padding, each converted to pixels
            // separately.
            layoutTextContainer.SetPadding((int)_scalingService.PointsToPixels(24), (int)_scalingService.PointsToPixels(8), (int)_scalingService.PointsToPixels(24), (int)_scalingService.PointsToPixels(8));
            layoutTextContainer.AddView(textInput);
            layout.AddView(layoutTextContainer);

            var dividerView = new View(_platformService.GetCurrentActivity())
            {
                LayoutParameters = new Android.Widget.LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)_scalingService.PointsToPixels(1))
            };
            dividerView.SetBackgroundColor(Styles.CommentDividerColor.ToAndroid());
            layout.AddView(dividerView);

            layout.SetPadding(0, 0, 0, (int)_scalingService.PointsToPixels(12));

            textInputDialog.SetView(layout);

            textInputDialog.SetPositiveButton(action, (senderAlert, args) =>
            {
                // The text is read when the button is tapped, so the result is whatever the field
                // holds at that moment.
                taskCompletionSource.SetResult(textInput.Text);
            });

            // Top button is mapped to Negative;
            textInputDialog.SetNegativeButton(_localisationService.Get(General.Cancel), (senderAlert, args) =>
            {
                taskCompletionSource.SetResult(null);
            });

            var dialog = textInputDialog.Create();

            dialog.SetCanceledOnTouchOutside(true);
            dialog.CancelEvent += (o, e) => taskCompletionSource.SetResult(null);
            dialog.Show();

            return taskCompletionSource.Task;
        }

        /// <summary>
        /// Overload without a message; null is passed as the message, so the dialog shows only the
        /// title and buttons.
        /// </summary>
        public override Task<string> DisplayTwoActionAlert(string title, string destructiveAction,
            string confirmationAction)
        {
            // The argument order switches here: confirmationAction becomes the helper's action and
            // sits on the negative button, while destructiveAction sits on the positive button.
            return DisplayAlertWithMultiplePositiveActions(title, null, confirmationAction, destructiveAction);
        }

        public override Task<string> DisplayTwoActionAlert(string title, string message, string destructiveAction,
            string confirmationAction)
        {
            return DisplayAlertWithMultiplePositiveActions(title, message, confirmationAction, destructiveAction);
        }
    }
}
