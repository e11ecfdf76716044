// Stands in for Xamarin.Forms.Platform.Android (ExportRendererAttribute, which the platform
// assembly holds): the renderer that draws a Forms type. No renderer draws here.
using System;

namespace Xamarin.Forms {
	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : HandlerAttribute {
		public ExportRendererAttribute (Type handler, Type target) : base (handler, target) {}
	}
}
