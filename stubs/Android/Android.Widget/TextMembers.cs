// Stands in for Mono.Android (Android.Widget: what the renderers and effects set on text views,
// buttons, edit texts and image views). Nothing is drawn or measured: the views keep it.
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views.InputMethods;

namespace Android.Widget {
	public partial class TextView {
		public TextUtils.TruncateAt Ellipsize { get; set; }

		public int MaxLines { get; private set; } = int.MaxValue;

		public bool SingleLine { get; private set; }

		float textSize = 14 * Android.Content.Res.Resources.System.DisplayMetrics.Density;

		// The text size in pixels; it is set in scaled pixels.
		public float TextSize {
			get => textSize;
			set => textSize = TypedValue.ApplyDimension (ComplexUnitType.Sp, value, Android.Content.Res.Resources.System.DisplayMetrics);
		}

		public float LineSpacingExtra { get; private set; }

		public float LineSpacingMultiplier { get; private set; } = 1;

		public int LineHeight => (int) Math.Round (TextSize * LineSpacingMultiplier + LineSpacingExtra);

		public float LetterSpacing { get; set; }

		public ITransformationMethod TransformationMethod { get; set; }

		public ImeAction ImeOptions { get; set; }

		public ColorStateList TextColors { get; private set; }

		public bool AllCaps { get; private set; }

		public int MinWidth { get; private set; }

		public int MinHeight { get; private set; }

		public Drawable [] CompoundDrawablesRelative { get; private set; } = new Drawable [4];

		public int CompoundDrawablePadding { get; set; }

		public string Error { get; set; }

		public float ShadowRadius { get; private set; }

		public event EventHandler<EditorActionEventArgs> EditorAction;

		public void SetMaxLines (int maxLines) => MaxLines = maxLines;

		public void SetLines (int lines) => MaxLines = lines;

		public void SetSingleLine (bool singleLine)
		{
			SingleLine = singleLine;
			if (singleLine)
				MaxLines = 1;
		}

		public void SetLineSpacing (float add, float mult)
		{
			LineSpacingExtra = add;
			LineSpacingMultiplier = mult;
		}

		public void SetTextSize (ComplexUnitType unit, float size) => textSize = TypedValue.ApplyDimension (unit, size, Resources.DisplayMetrics);

		public void SetTextColor (ColorStateList colors)
		{
			TextColors = colors;
			TextColor = new Color (colors?.DefaultColor ?? 0);
		}

		public void SetAllCaps (bool allCaps) => AllCaps = allCaps;

		public void SetMinWidth (int minPixels) => MinWidth = minPixels;

		public void SetMinHeight (int minPixels) => MinHeight = minPixels;

		public void SetCompoundDrawablesRelative (Drawable start, Drawable top, Drawable end, Drawable bottom)
			=> CompoundDrawablesRelative = new [] { start, top, end, bottom };

		public void SetShadowLayer (float radius, float dx, float dy, Color color) => ShadowRadius = radius;

		public class EditorActionEventArgs : EventArgs {
			public EditorActionEventArgs (bool handled, ImeAction actionId)
			{
				Handled = handled;
				ActionId = actionId;
			}

			public bool Handled { get; set; }

			public ImeAction ActionId { get; }
		}
	}

	public partial class ImageView {
		public ColorFilter ColorFilter { get; private set; }

		public void SetColorFilter (ColorFilter cf) => ColorFilter = cf;

		public void SetColorFilter (Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter (color, mode);

		public void ClearColorFilter () => ColorFilter = null;
	}
}

namespace Android.Widget {
	// The text an edit text keeps as an editable, and the change it reports to its listeners.
	public partial class TextView {
		EditableFactory editableFactory = new EditableFactory ();

		public IEditable EditableText { get; private set; }

		public Color HintTextColor { get; private set; }

		public event EventHandler<TextChangedEventArgs> TextChanged;

		public void SetHintTextColor (Color color) => HintTextColor = color;

		public void SetEditableFactory (EditableFactory factory) => editableFactory = factory;

		public void SetText (Java.Lang.ICharSequence text, BufferType type)
		{
			var before = Text?.Length ?? 0;
			EditableText = type == BufferType.Editable ? editableFactory.NewEditable (text) : null;
			Text = text?.ToString () ?? string.Empty;
			TextChanged?.Invoke (this, new TextChangedEventArgs (Text, 0, before, Text.Length));
		}

		// Replaces count characters at start with text, as an edit of the editable does, and tells
		// the listeners.
		internal void Replace (int start, int count, string text)
		{
			Text = (Text ?? string.Empty).Remove (start, count).Insert (start, text);
			EditableText = editableFactory.NewEditable (new Java.Lang.String (Text));
			TextChanged?.Invoke (this, new TextChangedEventArgs (Text, start, count, text.Length));
		}

		public sealed class BufferType : Java.Lang.Object {
			BufferType () {}

			public static BufferType Normal { get; } = new BufferType ();
			public static BufferType Editable { get; } = new BufferType ();
		}
	}

	public partial class EditText {
		public int SelectionStart { get; private set; }

		public void SetSelection (int index)
		{
			if (index < 0 || index > (Text?.Length ?? 0))
				throw new IndexOutOfRangeException ($"setSelection {index} is out of bounds");
			SelectionStart = index;
		}

		// A key of the keyboard (the host types with it): it takes deleted characters before the
		// cursor and puts typed in their place; the cursor moves past it before the listeners hear.
		internal void Type (int deleted, string typed)
		{
			var start = SelectionStart - deleted;
			SelectionStart = start + typed.Length;
			Replace (start, deleted, typed);
		}
	}
}
