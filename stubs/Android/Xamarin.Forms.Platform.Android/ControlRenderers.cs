// Stands in for Xamarin.Forms.Platform.Android (the page, list, label, button, picker, editor, box and
// time picker renderers, legacy, AppCompat and fast): each gives its element the native control
// that the real one does. No renderer draws or measures here.
using System;
using Android.Content;
using Android.Widget;

namespace Xamarin.Forms.Platform.Android {
	public interface IVisualElementRenderer {
		SizeRequest GetDesiredSize (int widthConstraint, int heightConstraint);
	}

	public class PageRenderer : VisualElementRenderer<Page> {
		public PageRenderer (Context context) : base (context) {}
	}

	public class ListViewRenderer : ViewRenderer<ListView, global::Android.Widget.ListView> {
		public ListViewRenderer (Context context) : base (context) {}

		protected override void OnElementChanged (ElementChangedEventArgs<ListView> e)
		{
			if (e.NewElement != null && Control == null)
				SetNativeControl (new global::Android.Widget.ListView (Context));
		}
	}

	public class LabelRenderer : ViewRenderer<Label, TextView> {
		public LabelRenderer (Context context) : base (context) {}

		protected override void OnElementChanged (ElementChangedEventArgs<Label> e)
		{
			if (e.NewElement != null && Control == null)
				SetNativeControl (new TextView (Context));
		}
	}

	public class ButtonRenderer : ViewRenderer<Button, global::Android.Widget.Button> {
		public ButtonRenderer (Context context) : base (context) {}

		protected override void OnElementChanged (ElementChangedEventArgs<Button> e)
		{
			if (e.NewElement != null && Control == null)
				SetNativeControl (new global::Android.Widget.Button (Context));
		}
	}

	public class PickerRenderer : ViewRenderer<Picker, EditText> {
		public PickerRenderer (Context context) : base (context) {}

		protected override void OnElementChanged (ElementChangedEventArgs<Picker> e)
		{
			if (e.NewElement != null && Control == null)
				SetNativeControl (new PickerEditText (Context));
		}
	}

	public class EditorRenderer : ViewRenderer<Editor, FormsEditText> {
		public EditorRenderer (Context context) : base (context) {}

		// The text of the native box becomes the editor's, as the real renderer's text watcher does.
		protected override void OnElementChanged (ElementChangedEventArgs<Editor> e)
		{
			if (e.NewElement != null && Control == null) {
				SetNativeControl (new FormsEditText (Context));
				Control.TextChanged += (sender, args) => ((IElementController) Element).SetValueFromRenderer (Editor.TextProperty, Control.Text);
			}
		}
	}

	public class BoxRenderer : VisualElementRenderer<BoxView> {
		public BoxRenderer (Context context) : base (context) {}
	}

	public class FormsEditText : EditText {
		public FormsEditText (Context context) : base (context) {}
	}

	public class PickerEditText : EditText {
		public PickerEditText (Context context) : base (context) {}
	}

	// The time picker's text box, made by the subclass; its colour follows the element's.
	public abstract class TimePickerRendererBase<TControl> : ViewRenderer<TimePicker, TControl> where TControl : global::Android.Views.View {
		protected TimePickerRendererBase (Context context) : base (context) {}

		protected abstract EditText EditText { get; }

		protected abstract TControl CreateNativeControl ();

		protected override void OnElementChanged (ElementChangedEventArgs<TimePicker> e)
		{
			if (e.NewElement != null && Control == null)
				SetNativeControl (CreateNativeControl ());
			if (e.NewElement != null)
				UpdateTextColor ();
		}

		protected virtual void UpdateTextColor () {}
	}
}

namespace Xamarin.Forms.Platform.Android.FastRenderers {
	/// <summary>
	/// This derives from TextView, where Xamarin.Forms' fast label renderer derives from
	/// FormsTextView and implements IVisualElementRenderer.
	/// </summary>
	public class LabelRenderer : TextView {
		public LabelRenderer (Context context) : base (context) {}

		public Label Element { get; private set; }

		protected TextView Control => this;

		public void SetElement (Label element)
		{
			var oldElement = Element;
			if (oldElement != null)
				oldElement.PropertyChanged -= OnElementPropertyChanged;
			Element = element;
			if (element != null)
				element.PropertyChanged += OnElementPropertyChanged;
			OnElementChanged (new ElementChangedEventArgs<Label> (oldElement, element));
		}

		protected virtual void OnElementChanged (ElementChangedEventArgs<Label> e) {}

		/// <summary>
		/// Empty in this stub, so the element's text, colour and font never reach the TextView,
		/// whereas the real renderer copies them over as they change.
		/// </summary>
		protected virtual void OnElementPropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e) {}

		// Nothing measures here: the request is the element's own.
		public SizeRequest GetDesiredSize (int widthConstraint, int heightConstraint)
			=> new SizeRequest (new Size (Element?.WidthRequest ?? -1, Element?.HeightRequest ?? -1));
	}
}

namespace Xamarin.Forms.Platform.Android.AppCompat {
	/// <summary>
	/// The native control here is a plain Android Button, where the AppCompat renderer in
	/// Xamarin.Forms makes an AppCompatButton.
	/// </summary>
	public class ButtonRenderer : ViewRenderer<Button, global::Android.Widget.Button> {
		public ButtonRenderer (Context context) : base (context) {}

		protected override void OnElementChanged (ElementChangedEventArgs<Button> e)
		{
			if (e.NewElement != null && Control == null)
				SetNativeControl (new global::Android.Widget.Button (Context));
		}
	}

	public class NavigationPageRenderer : VisualElementRenderer<NavigationPage> {
		public NavigationPageRenderer (Context context) : base (context) {}
	}
}
