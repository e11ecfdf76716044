// Stands in for Xamarin.Forms.Platform.Android (renderers, effects, image source handlers): the
// bases that the app's renderers and effects derive from. No renderer draws here: a renderer
// keeps its element and its native control, and hears the element's changes once it is given
// one (SetElement), and attaches its element's effects, as the element's effect control provider.
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Xamarin.Forms.Platform.Android {
	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element {
		public ElementChangedEventArgs (TElement oldElement, TElement newElement)
		{
			OldElement = oldElement;
			NewElement = newElement;
		}

		public TElement NewElement { get; }

		public TElement OldElement { get; }
	}

	public abstract class VisualElementRenderer<TElement> : ViewGroup, IEffectControlProvider where TElement : VisualElement {
		// Forms lets only its platforms set an effect's container and control.
		static readonly PropertyInfo container = typeof (PlatformEffect).GetProperty (nameof (PlatformEffect.Container));
		static readonly PropertyInfo control = typeof (PlatformEffect).GetProperty (nameof (PlatformEffect.Control));

		protected VisualElementRenderer (Context context) : base (context) {}

		public TElement Element { get; private set; }

		public void SetElement (TElement element)
		{
			var oldElement = Element;
			if (oldElement != null)
				oldElement.PropertyChanged -= OnElementPropertyChanged;
			Element = element;
			if (element != null)
				element.PropertyChanged += OnElementPropertyChanged;
			OnElementChanged (new ElementChangedEventArgs<TElement> (oldElement, element));
			if (element != null)
				element.EffectControlProvider = this;
		}

		// An effect works on this renderer as its container and on the native view as its control.
		void IEffectControlProvider.RegisterEffect (Effect effect)
		{
			if (effect is PlatformEffect platformEffect) {
				container.SetValue (platformEffect, this);
				control.SetValue (platformEffect, NativeView);
			}
		}

		protected virtual global::Android.Views.View NativeView => this;

		protected virtual void OnElementChanged (ElementChangedEventArgs<TElement> e) {}

		protected virtual void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e) {}
	}

	public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : global::Android.Views.View {
		protected ViewRenderer (Context context) : base (context) {}

		public TNativeView Control { get; private set; }

		protected override global::Android.Views.View NativeView => Control;

		protected void SetNativeControl (TNativeView control)
		{
			if (Control != null)
				RemoveView (Control);
			Control = control;
			AddView (control);
		}
	}

	// Gives a web view its native control.
	public class WebViewRenderer : ViewRenderer<WebView, global::Android.Webkit.WebView> {
		public WebViewRenderer (Context context) : base (context) {}

		protected override void OnElementChanged (ElementChangedEventArgs<WebView> e)
		{
			if (e.NewElement != null && Control == null)
				SetNativeControl (new global::Android.Webkit.WebView (Context));
		}
	}

	// Gives an image its native control.
	public class ImageRenderer : ViewRenderer<Image, global::Android.Widget.ImageView> {
		public ImageRenderer (Context context) : base (context) {}

		protected override void OnElementChanged (ElementChangedEventArgs<Image> e)
		{
			if (e.NewElement != null && Control == null)
				SetNativeControl (new global::Android.Widget.ImageView (Context));
		}
	}

	public abstract class PlatformEffect : PlatformEffect<ViewGroup, global::Android.Views.View> {
	}

	public static class ViewExtensions {
		public static void RemoveFromParent (this global::Android.Views.View view) => (view.Parent as ViewGroup)?.RemoveView (view);
	}

	public interface IImageSourceHandler {
		Task<Bitmap> LoadImageAsync (ImageSource imagesource, Context context, CancellationToken cancelationToken = default);
	}

	// A glyph becomes a bitmap of its size (nothing is drawn on it here).
	public sealed class FontImageSourceHandler : IImageSourceHandler {
		public Task<Bitmap> LoadImageAsync (ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
		{
			var size = (int) Math.Ceiling (((FontImageSource) imagesource).Size * context.Resources.DisplayMetrics.Density);
			return Task.FromResult (Bitmap.CreateBitmap (size, size, Bitmap.Config.Argb8888));
		}
	}

	public sealed class FileImageSourceHandler : IImageSourceHandler {
		public async Task<Bitmap> LoadImageAsync (ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
		{
			var file = ((FileImageSource) imagesource).File;
			if (!File.Exists (file))
				return null;
			using (var stream = File.OpenRead (file))
				return await BitmapFactory.DecodeStreamAsync (stream, null, null);
		}
	}

	public sealed class StreamImagesourceHandler : IImageSourceHandler {
		public async Task<Bitmap> LoadImageAsync (ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
		{
			using (var stream = await ((IStreamImageSource) imagesource).GetStreamAsync (cancelationToken))
				return stream == null ? null : await BitmapFactory.DecodeStreamAsync (stream, null, null);
		}
	}

	public sealed class ImageLoaderSourceHandler : IImageSourceHandler {
		public async Task<Bitmap> LoadImageAsync (ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
		{
			using (var stream = await ((IStreamImageSource) imagesource).GetStreamAsync (cancelationToken))
				return stream == null ? null : await BitmapFactory.DecodeStreamAsync (stream, null, null);
		}
	}
}

namespace Xamarin.Forms.Platform.Android.AppCompat {
	// A master-detail page's renderer: the drawer that holds its master and detail.
	public class MasterDetailPageRenderer : AndroidX.DrawerLayout.Widget.DrawerLayout {
		public MasterDetailPageRenderer (Context context) : base (context) {}

		public VisualElement Element { get; private set; }

		public void SetElement (VisualElement element)
		{
			var oldElement = Element;
			Element = element;
			OnElementChanged (oldElement, element);
		}

		protected virtual void OnElementChanged (VisualElement oldElement, VisualElement newElement) {}
	}
}
