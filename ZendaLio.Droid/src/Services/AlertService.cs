/*
 * Shows native Android alert dialogs on the current activity and turns each one into a Task. Every
 * dialog method creates a TaskCompletionSource, wires the button callbacks and the cancel event to
 * complete it, shows the dialog and returns the task at once, so callers await the user's choice.
 * A button tap completes the task with a string, and dismissing the dialog with back or an outside
 * tap completes it with null. Both public two-action overloads go through the private helper,
 * which puts the destructive label on the positive button.
 */
using System.Threading.Tasks;
using ZendaLio.Portable;
using Android.Content;
using Plugin.CurrentActivity;
using ZendaLio.Forms.Services;
using Android.Text;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Android.Text.Method;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using ZendaLio.Forms.Views;
using Color = Android.Graphics.Color;
using Android.App;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.Models;

namespace ZendaLio.Droid.Services
{
    public class AlertService : Forms.Services.AlertService
    {
        /// <summary>
        /// Resolved once, when the service is created; every point size in the input dialog is
        /// converted to pixels through it.
        /// </summary>
        private ScalingService _scalingService = DependencyService.Get<ScalingService>();

        /// <summary>
        /// Looked up from the service locator on each access, so the Cancel label comes from
        /// whichever localisation service is registered at that moment.
        /// </summary>
        private ILocalisationService _localisationService => ServiceLocator.Get<ILocalisationService>();
        
        private Task<string> DisplayAlertWithMultiplePositiveActions(string title, string message, string action, string destructiveAction)
        {
            var completionSource = new TaskCompletionSource<string>();
            
            AlertDialog.Builder alert = new AlertDialog.Builder(CrossCurrentActivity.Current.Activity);
            
            alert.SetTitle(title);
            alert.SetMessage(message);
            
            // The destructive label goes on the positive button and the plain action on the
            // negative one. Each button completes the task with its own label, so callers tell the
            // choice apart by comparing the result with the strings they passed in; two identical
            // labels could not be told apart.
            alert.SetPositiveButton(destructiveAction, (senderAlert, args) =>
            {
                completionSource.SetResult(destructiveAction);
            });

            alert.SetNegativeButton(action, (senderAlert, args) =>
            {
                completionSource.SetResult(action);
            });

            var alertDialog = alert.Create();
            alertDialog.SetCanceledOnTouchOutside(true);
            alertDialog.CancelEvent += (o, e) => completionSource.SetResult(null);
            alertDialog.Show();
            // AlertDialog buttons only exist once the dialog is shown, so the confirm colour is
            // applied after Show. The Forms colour is converted through its ARGB integer.
            alertDialog.GetButton((int)DialogButtonType.Positive).SetTextColor(new Color(Portable.Colors.ConfirmAction.ToArgb()));
            return completionSource.Task;
        }

        public override Task<string> DisplayAlertWithInput(string title, string placeholder,
            string action)
        {
            var completionSource = new TaskCompletionSource<string>();
            
            AlertDialog.Builder alert = new AlertDialog.Builder(CrossCurrentActivity.Current.Activity);
            alert.SetTitle(title);
            
            // Create EditText box to add to dialog
            EditText editText = new EditText(CrossCurrentActivity.Current.Activity)
            {
                Hint = placeholder,
                LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent,
                    LinearLayout.LayoutParams.MatchParent),
                Background = null,
                Gravity = GravityFlags.Top
            };

            LinearLayout viewGroup = new LinearLayout(CrossCurrentActivity.Current.Activity);
            viewGroup.Orientation = Orientation.Vertical;
            
            LinearLayout linearLayout = new LinearLayout(CrossCurrentActivity.Current.Activity);
            // The text area is 150 points tall, which is 450 pixels at a density of 3. It has 24
            // points of padding at each side and 8 points above and below.
            linearLayout.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent,
                (int)_scalingService.PointsToPixels(150));
            linearLayout.SetPadding((int)_scalingService.PointsToPixels(24), (int)_scalingService.PointsToPixels(8),
                (int)_scalingService.PointsToPixels(24), (int)_scalingService.PointsToPixels(8));
            linearLayout.AddView(editText);
            viewGroup.AddView(linearLayout);
            
            // A one-point divider sits under the text area, and the outer layout then gets 12
            // points of bottom padding.
            Android.Views.View viewLine = new Android.Views.View(CrossCurrentActivity.Current.Activity);
            viewLine.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent,
                (int)_scalingService.PointsToPixels(1));
            viewLine.SetBackgroundColor(Styles.CommentDividerColor.ToAndroid());
            viewGroup.AddView(viewLine);
            
            viewGroup.SetPadding(0,0,0, (int)_scalingService.PointsToPixels(12));
            
            alert.SetView(viewGroup);
            
            // Set up the buttons
            alert.SetPositiveButton(action, (senderAlert, args) =>
            {
                // Only the cancel button and dismissal produce null; the positive button returns
                // the field's current text even when nothing was typed.
                completionSource.SetResult(editText.Text);
            });

            alert.SetNegativeButton(_localisationService.Get(General.BtnCancel), (senderAlert, args) =>
            {
                completionSource.SetResult(null);
            });
            
            var alertDialog = alert.Create();
            alertDialog.SetCanceledOnTouchOutside(true);
            alertDialog.CancelEvent += (o, e) => completionSource.SetResult(null);
            alertDialog.Show();
            return completionSource.Task;
        }

        public override Task<string> DisplayTwoActionAlert(string title, string destructiveAction,
            string confirmationAction)
        {
            // No message is passed, so the dialog shows only the title and the two buttons.
            return DisplayAlertWithMultiplePositiveActions(title, null, confirmationAction, destructiveAction);
        }
        
        public override Task<string> DisplayTwoActionAlert(string title, string message, string destructiveAction,
            string confirmationAction)
        {
            return DisplayAlertWithMultiplePositiveActions(title, message, confirmationAction, destructiveAction);
        }
    }
}
