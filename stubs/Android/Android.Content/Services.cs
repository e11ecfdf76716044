// Stands in for Mono.Android (started and bound services): Android runs a service in the app's
// process on the main thread; here the main Looper runs it. One instance of each service class
// runs at a time: a start creates it (OnCreate) and sends it the intent (OnStartCommand), a bind
// creates it if needed and hands its binder (OnBind) to the connection.
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Runtime;

namespace Android.Content {
	[Flags]
	public enum Bind {
		AutoCreate = 1,
		Important = 64,
	}

	public interface IServiceConnection : IJavaObject {
		void OnServiceConnected (ComponentName name, IBinder service);
		void OnServiceDisconnected (ComponentName name);
	}

	public abstract partial class Context {
		static readonly Dictionary<Type, Service> services = new Dictionary<Type, Service> ();

		// No packed assets here.
		public virtual Android.Content.Res.AssetManager Assets { get; } = new Android.Content.Res.AssetManager ();

		public virtual ComponentName StartService (Intent service)
		{
			OnMainThread (() => Running (service.ComponentType).OnStartCommand (service, 0, 1));
			return new ComponentName (this, service.ComponentType.FullName);
		}

		public virtual bool BindService (Intent service, IServiceConnection conn, Bind flags)
		{
			OnMainThread (() => conn.OnServiceConnected (new ComponentName (this, service.ComponentType.FullName), Running (service.ComponentType).OnBind (service)));
			return true;
		}

		public virtual void UnbindService (IServiceConnection conn) {}

		static Service Running (Type type)
		{
			if (!services.TryGetValue (type, out var service)) {
				services [type] = service = (Service) Activator.CreateInstance (type);
				service.OnCreate ();
			}
			return service;
		}

		static void OnMainThread (Action action)
		{
			if (Looper.MainLooper != null)
				Looper.MainLooper.Post (action);
			else
				action ();
		}
	}
}

namespace Android.App {
	public abstract partial class Service {
		// The notification that keeps the service in the foreground (no status bar shows it here).
		public Notification ForegroundNotification { get; private set; }

		public void StartForeground (int id, Notification notification) => ForegroundNotification = notification;
	}
}

namespace Android.Content.Res {
	public class AssetManager : Java.Lang.Object {
	}
}
