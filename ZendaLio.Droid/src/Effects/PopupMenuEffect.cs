/*
 * Shows a native popup menu anchored to the element's container whenever the bound
 * SocialCommentViewModel raises CommentActionMenuRequested. The effect follows binding context
 * changes, moving its subscription from the old view model to the new one, and drops both
 * subscriptions on detach. The menu lists the view model's Actions. The chosen title is wrapped in
 * a SocialCommentAction and passed to the view model's HandleCommentActionCommand if it can
 * execute. If the menu is dismissed without a choice, the title is null.
 */
using System;
using System.ComponentModel.Design;
using System.Threading.Tasks;
using AndroidX.AppCompat.Widget;
using Android.Content;
using Java.Lang;
using ZendaLio.Droid.Effects;
using Constants = ZendaLio.Droid.Effects.Constants;
using ZendaLio.Portable.ViewModels.Social;
using ZendaLio.Portable.Models;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ZendaLio.Portable;
using Platform.Library.Droid.Services;

[assembly: ExportEffect(typeof(PopupMenuEffect), Constants.PopupMenuEffect)]

namespace ZendaLio.Droid.Effects
{
    public class PopupMenuEffect : PlatformEffect
    {
        /// <summary>
        /// Resolved from the shared container when the effect object is created. It is used to get
        /// the current activity as the popup's context.
        /// </summary>
        private IPlatformService _platformService = ZendaLio.Portable.Container.Instance.Retrieve<IPlatformService>();
        SocialCommentViewModel ViewModel;
        Android.Views.View Anchor => Container;

        protected override void OnAttached()
        {
            ViewModel = Element.BindingContext as SocialCommentViewModel;

            Element.BindingContextChanged += Element_BindingContextChanged;

            if (ViewModel != null)
            {
                ViewModel.CommentActionMenuRequested += ViewModel_CommentActionMenuRequested;
            }
        }

        /// <summary>
        /// Unsubscribing first stops a view model that is no longer bound from opening menus on
        /// this view.
        /// </summary>
        void Element_BindingContextChanged(object sender, EventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.CommentActionMenuRequested -= ViewModel_CommentActionMenuRequested;
            }

            ViewModel = Element.BindingContext as SocialCommentViewModel;

            if (ViewModel != null)
            {
                ViewModel.CommentActionMenuRequested += ViewModel_CommentActionMenuRequested;
            }
        }

       /// <summary>
       /// Declared async void because it is an event handler. It awaits the user's choice without
       /// blocking the UI thread.
       /// </summary>
       async void ViewModel_CommentActionMenuRequested(object sender, EventArgs e)
        {
            if (ViewModel == null)
                return;

            // Captured so that a binding change while the menu is open can be detected after the
            // await.
            var requestingViewModel = ViewModel;

            var completionSource = new TaskCompletionSource<string>();

            var popup = new PopupMenu(_platformService.GetCurrentActivity(), Anchor);

            foreach (var actionTitle in ViewModel.Actions)
                popup.Menu.Add(new Java.Lang.String(actionTitle));
            
            popup.Gravity = (int)Android.Views.GravityFlags.End;
            popup.MenuItemClick += (object o, PopupMenu.MenuItemClickEventArgs ev) => {
                // TrySetResult is used on both paths, so whichever fires first sets the result. If
                // dismissal also fires after an item click, the later null is ignored.
                completionSource.TrySetResult(ev.Item.TitleFormatted.ToString());
            };
            popup.DismissEvent += (object o, PopupMenu.DismissEventArgs ev) => {
                completionSource.TrySetResult(null);
            };
            popup.Show();

            var result = await completionSource.Task;

            // If the element was rebound while the menu was open, the result belongs to a view
            // model that no longer owns this view, so it is dropped.
            if (ViewModel != requestingViewModel)
                return;

            var action = new SocialCommentAction
            {
                CommentViewModel= ViewModel,
                Action = result
            };

            if(ViewModel.HandleCommentActionCommand.CanExecute(action))
                ViewModel.HandleCommentActionCommand.Execute(action);
        }

        protected override void OnDetached()
        {
            Element.BindingContextChanged -= Element_BindingContextChanged;

            if (ViewModel != null)
            {
                ViewModel.CommentActionMenuRequested -= ViewModel_CommentActionMenuRequested;
            }
        }
    }
}
