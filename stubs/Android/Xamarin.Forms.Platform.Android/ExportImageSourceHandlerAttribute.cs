// Stands in for Xamarin.Forms.Platform.Android (ExportImageSourceHandlerAttribute, which the
// platform assembly holds): the handler that loads a kind of Forms image source. No renderer draws
// here, so the headless platform reads none.
using System;

namespace Xamarin.Forms {
	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportImageSourceHandlerAttribute : HandlerAttribute {
		public ExportImageSourceHandlerAttribute (Type handler, Type target) : base (handler, target) {}
	}
}
