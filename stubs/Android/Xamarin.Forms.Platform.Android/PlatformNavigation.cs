// Stands in for the navigation that Xamarin.Forms.Platform.Android's platform gives the
// application: it holds the modal pages; a page stack needs a NavigationPage, so pushing or popping
// pages here throws, as on Android.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Forms.Platform.Android {
	class PlatformNavigation : INavigation {
		const string NoStack = "PushAsync is not supported globally on Android, please use a NavigationPage.";
		readonly List<Page> modals = new List<Page> ();

		public IReadOnlyList<Page> ModalStack => modals;

		public IReadOnlyList<Page> NavigationStack => new List<Page> ();

		public Task PushModalAsync (Page page) => PushModalAsync (page, true);

		/// <summary>
		/// The animated flag is ignored and the task completes at once, whereas on Android a modal
		/// page slides in when the flag is true.
		/// </summary>
		public Task PushModalAsync (Page page, bool animated)
		{
			modals.Add (page);
			return Task.CompletedTask;
		}

		public Task<Page> PopModalAsync () => PopModalAsync (true);

		public Task<Page> PopModalAsync (bool animated)
		{
			var page = modals [modals.Count - 1];
			modals.RemoveAt (modals.Count - 1);
			return Task.FromResult (page);
		}

		public Task PushAsync (Page page) => throw new InvalidOperationException (NoStack);

		public Task PushAsync (Page page, bool animated) => throw new InvalidOperationException (NoStack);

		public Task<Page> PopAsync () => throw new InvalidOperationException (NoStack);

		public Task<Page> PopAsync (bool animated) => throw new InvalidOperationException (NoStack);

		public Task PopToRootAsync () => throw new InvalidOperationException (NoStack);

		public Task PopToRootAsync (bool animated) => throw new InvalidOperationException (NoStack);

		public void InsertPageBefore (Page page, Page before) => throw new InvalidOperationException (NoStack);

		public void RemovePage (Page page) => throw new InvalidOperationException (NoStack);
	}
}
