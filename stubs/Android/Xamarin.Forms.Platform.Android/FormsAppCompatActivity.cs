// Stands in for Xamarin.Forms.Platform.Android (FormsAppCompatActivity): the activity that holds
// the Forms application. No renderer draws here; this one does the platform's other work: it
// starts, sleeps and resumes the application with the activity, sends back presses to the pages
// (an open flyout closes on back, as the flyout renderer closes its drawer), and sends Appearing
// and Disappearing as pages come on and off the screen (a page on screen is platform-enabled, so
// that its alerts are sent).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Application = Xamarin.Forms.Application;

namespace Xamarin.Forms.Platform.Android {
	public class FormsAppCompatActivity : Activity {
		Application application;
		bool started, paused;
		List<Page> shown = new List<Page> ();

		public static int ToolbarResource { get; set; }

		public static int TabLayoutResource { get; set; }

		protected void LoadApplication (Application application)
		{
			this.application = application ?? throw new ArgumentNullException (nameof (application));
			Xamarin.Forms.Application.SetCurrentApplication (application);
			application.NavigationProxy.Inner = new PlatformNavigation ();
			// The platform's root view fills the content frame, as its layout does on Android.
			FindViewById<global::Android.Widget.FrameLayout> (global::Android.Resource.Id.Content)?.AddView (new global::Android.Widget.FrameLayout (this), new global::Android.Widget.FrameLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
			Looper.MainLooper.Idle += ShowPages;
		}

		protected override void OnStart ()
		{
			base.OnStart ();
			if (!started && application != null)
				application.SendStart ();
			started = true;
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			if (paused)
				application?.SendResume ();
			paused = false;
			ShowPages ();
		}

		protected override void OnPause ()
		{
			base.OnPause ();
			paused = true;
			ShowPages ();
			application?.SendSleep ();
		}

		protected override void OnDestroy ()
		{
			if (Looper.MainLooper != null)
				Looper.MainLooper.Idle -= ShowPages;
			base.OnDestroy ();
		}

		// The top modal page, else the main page, is asked first; a modal page that doesn't
		// handle it is popped; else the activity closes.
		public override void OnBackPressed ()
		{
			var modals = application?.NavigationProxy.ModalStack;
			if (modals != null && modals.Count > 0) {
				if (!modals [modals.Count - 1].SendBackButtonPressed ())
					application.NavigationProxy.PopModalAsync ();
				return;
			}
			if (application?.MainPage?.SendBackButtonPressed () == true)
				return;
			base.OnBackPressed ();
		}

		// The pages on screen while the activity is resumed: the top modal page, else the main
		// page, down through navigation, flyout (master-detail) and tabbed pages to the page shown.
		void ShowPages ()
		{
			var now = new List<Page> ();
			if (!paused && application != null)
				for (var page = application.NavigationProxy.ModalStack.LastOrDefault () ?? application.MainPage; page != null; ) {
					now.Add (page);
					if (page is FlyoutPage flyout) {
						if (flyout.IsPresented && flyout.Flyout != null)
							now.Add (flyout.Flyout);
						page = flyout.Detail;
					} else
						page = (page as IPageContainer<Page>)?.CurrentPage;
				}
			var gone = shown.Except (now).Reverse ().ToList ();
			var come = now.Except (shown).ToList ();
			shown = now;
			foreach (var page in gone) {
				page.SendDisappearing ();
				if (page is IFlyoutPageController flyout)
					flyout.BackButtonPressed -= CloseFlyout;
			}
			foreach (var page in come) {
				page.IsPlatformEnabled = true;
				page.SendAppearing ();
				if (page is IFlyoutPageController flyout)
					flyout.BackButtonPressed += CloseFlyout;
			}
		}

		static void CloseFlyout (object sender, BackButtonPressedEventArgs e)
		{
			if (sender is FlyoutPage { IsPresented: true } flyout) {
				flyout.IsPresented = false;
				e.Handled = true;
			}
		}
	}
}
