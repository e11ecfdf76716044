// Stands in for Mono.Android (Android.App): dialogs, notifications, services and the manifest
// attributes. No screen here: a dialog keeps its title, message and buttons; the host hears it
// shown (Showing) and answers through its buttons or cancel.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App {
	public class Dialog : Java.Lang.Object {
		public event EventHandler CancelEvent;

		public bool IsShowing { get; private set; }

		/// <summary>
		/// The argument is ignored in this stub, and no touch can cancel the dialog; on Android it
		/// decides whether a touch outside the dialog cancels it.
		/// </summary>
		public void SetCanceledOnTouchOutside (bool cancel) {}

		public virtual void Show ()
		{
			IsShowing = true;
			AlertDialog.Showing?.Invoke (this as AlertDialog);
		}

		public void Dismiss ()
		{
			IsShowing = false;
		}

		public void Cancel ()
		{
			Dismiss ();
			CancelEvent?.Invoke (this, EventArgs.Empty);
		}
	}

	public class AlertDialog : Dialog {
		// The host's side: each alert dialog that is shown.
		internal static Action<AlertDialog> Showing;

		readonly Dictionary<DialogButtonType, (Button Button, EventHandler<DialogClickEventArgs> Handler)> buttons = new Dictionary<DialogButtonType, (Button, EventHandler<DialogClickEventArgs>)> ();

		AlertDialog () {}

		public string Title { get; private set; }

		public string Message { get; private set; }

		public View View { get; private set; }

		/// <summary>
		/// A button here exists as soon as the builder sets it, even before the dialog is shown,
		/// whereas Android's GetButton gives null until the dialog has been created or shown.
		/// </summary>
		public Button GetButton (int whichButton) => buttons.TryGetValue ((DialogButtonType) whichButton, out var button) ? button.Button : null;

		// The host's side: the dialog's buttons in Android's order (negative, neutral, positive).
		internal IEnumerable<(string Text, Action Press)> Buttons {
			get {
				foreach (var which in new [] { DialogButtonType.Negative, DialogButtonType.Neutral, DialogButtonType.Positive })
					if (buttons.TryGetValue (which, out var button))
						yield return (button.Button.Text, () => {
							Dismiss ();
							button.Handler?.Invoke (this, new DialogClickEventArgs ((int) which));
						});
			}
		}

		public class Builder : Java.Lang.Object {
			readonly AlertDialog dialog = new AlertDialog ();
			readonly Context context;

			public Builder (Context context)
			{
				this.context = context;
			}

			public Builder SetTitle (string title)
			{
				dialog.Title = title;
				return this;
			}

			public Builder SetMessage (string message)
			{
				dialog.Message = message;
				return this;
			}

			public Builder SetView (View view)
			{
				dialog.View = view;
				return this;
			}

			public Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) => SetButton (DialogButtonType.Positive, text, handler);

			public Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) => SetButton (DialogButtonType.Negative, text, handler);

			Builder SetButton (DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.buttons [which] = (new Button (context) { Text = text }, handler);
				return this;
			}

			/// <summary>
			/// Every call gives the one dialog that this builder fills, and the builder's Show
			/// shows that same dialog, whereas Android's Create builds a new dialog on each call.
			/// </summary>
			public AlertDialog Create () => dialog;

			public AlertDialog Show ()
			{
				dialog.Show ();
				return dialog;
			}
		}
	}

	public enum NotificationImportance {
		None = 0,
		Min = 1,
		Low = 2,
		Default = 3,
		High = 4,
		Max = 5,
	}

	public class NotificationChannel : Java.Lang.Object {
		public NotificationChannel (string id, string name, NotificationImportance importance)
		{
			Id = id;
			Name = name;
			Importance = importance;
		}

		public string Id { get; }

		public string Name { get; }

		public NotificationImportance Importance { get; }

		public string Description { get; set; }
	}

	// The notifications that the app posts stay here: no status bar shows them.
	public class NotificationManager : Java.Lang.Object {
		public Dictionary<string, NotificationChannel> Channels { get; } = new Dictionary<string, NotificationChannel> ();

		public Dictionary<int, Notification> Posted { get; } = new Dictionary<int, Notification> ();

		public void CreateNotificationChannel (NotificationChannel channel)
		{
			Channels [channel.Id] = channel;
		}

		public void Notify (int id, Notification notification)
		{
			Posted [id] = notification;
		}
	}

	[Flags]
	public enum PendingIntentFlags {
		UpdateCurrent = 0x08000000,
		Immutable = 0x04000000,
	}

	public enum StartCommandResult {
		NotSticky = 2,
		Sticky = 1,
	}

	[Flags]
	public enum StartCommandFlags {
		Redelivery = 1,
		Retry = 2,
	}

	public abstract partial class Service : Context {
		protected Service () {}
		protected Service (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public abstract IBinder OnBind (Intent intent);
		public virtual void OnCreate () {}
		public virtual StartCommandResult OnStartCommand (Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
		public virtual void OnDestroy () {}
		/// <summary>
		/// An empty body in this stub, so the service goes on; on Android StopSelf stops the
		/// service.
		/// </summary>
		public void StopSelf () {}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ActivityAttribute : Attribute {
		public string Label { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
		public bool MainLauncher { get; set; }
		public bool Exported { get; set; }
		public bool NoHistory { get; set; }
		public Android.Content.PM.LaunchMode LaunchMode { get; set; }
		public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
		public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ApplicationAttribute : Attribute {
		public bool Debuggable { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ServiceAttribute : Attribute {
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute {
		public IntentFilterAttribute (string [] actions)
		{
			Actions = actions;
		}

		public string [] Actions { get; }
		public string [] Categories { get; set; }
		public string DataScheme { get; set; }
		public string [] DataSchemes { get; set; }
		public string DataHost { get; set; }
	}
}

namespace Android.Content.PM {
	public enum LaunchMode {
		Multiple = 0,
		SingleTop = 1,
		SingleTask = 2,
		SingleInstance = 3,
	}

	[Flags]
	public enum ConfigChanges {
		Orientation = 0x80,
		ScreenLayout = 0x100,
		UiMode = 0x200,
		ScreenSize = 0x400,
		SmallestScreenSize = 0x800,
	}

	public enum ScreenOrientation {
		Unspecified = -1,
		Landscape = 0,
		Portrait = 1,
		Sensor = 4,
		FullSensor = 10,
	}
}
