/*
 * Supplies the application-wide Android Context behind an interface for injection.
 */
using Android.App;
using Android.Content;

namespace Platform.Library.Droid
{
	public interface IContextAccessor
	{
		Context Context { get; }
	}

	public class ContextAccessor : IContextAccessor
	{
		public Context Context => Application.Context;
	}
}
