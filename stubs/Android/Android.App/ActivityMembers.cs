// Stands in for Mono.Android (Android.App.Activity: its application, orientation, result and
// content view; Android.Content.Res.Configuration). No layouts are packed here, so a content view
// set by id holds no views.
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.App {
	public partial class Activity {
		public Application Application => Application.Context as Application;

		public ScreenOrientation RequestedOrientation { get; set; }

		public Result ResultCode { get; private set; } = Result.Canceled;

		public Intent ResultData { get; private set; }

		public int ContentViewId { get; private set; }

		public void SetContentView (int layoutResID) => ContentViewId = layoutResID;

		public void SetResult (Result resultCode, Intent data)
		{
			ResultCode = resultCode;
			ResultData = data;
		}

		public virtual void OnConfigurationChanged (Configuration newConfig) {}
	}
}

namespace Android.Content.Res {
	public class Configuration : Java.Lang.Object {
	}
}

namespace Android.Content {
	public abstract partial class Context {
		// The application's context (the one application the host creates).
		public Context ApplicationContext => Android.App.Application.Context;
	}
}
