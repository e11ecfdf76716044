// Stands in for Mono.Android (Android.Text spans and editables, Android.Text.Style): text that
// keeps the spans set on it and moves none of them as the text changes; nothing draws them.
using System;
using System.Collections.Generic;
using System.Linq;
using Java.Lang;

namespace Android.Text {
	public enum SpanTypes {
		ExclusiveExclusive = 33,
		ExclusiveInclusive = 34,
	}

	[Flags]
	public enum InputTypes {
		TextVariationFilter = 176,
	}

	public interface IEditable : ICharSequence {
		void SetSpan (Java.Lang.Object what, int start, int end, SpanTypes flags);

		Java.Lang.Object [] GetSpans (int start, int end, Class kind);

		void RemoveSpan (Java.Lang.Object what);
	}

	public class SpannableStringBuilder : Java.Lang.Object, IEditable {
		readonly string text;
		readonly List<(Java.Lang.Object what, int start, int end)> spans = new List<(Java.Lang.Object, int, int)> ();

		public SpannableStringBuilder (string text)
		{
			this.text = text ?? string.Empty;
		}

		public SpannableStringBuilder (ICharSequence text) : this (text?.ToString ())
		{
			if (text is SpannableStringBuilder other)
				spans.AddRange (other.spans);
		}

		public void SetSpan (Java.Lang.Object what, int start, int end, SpanTypes flags)
		{
			// Out of range throws a .NET IndexOutOfRangeException where Android throws
			// IndexOutOfBoundsException, and the flags are ignored.
			if (start < 0 || end > text.Length || start > end)
				throw new IndexOutOfRangeException ($"setSpan ({start} ... {end}) ends beyond length {text.Length}");
			RemoveSpan (what);
			spans.Add ((what, start, end));
		}

		// The spans of the kind that overlap the range, as Android gives them.
		public Java.Lang.Object [] GetSpans (int start, int end, Class kind)
			=> spans.Where (s => kind.Type.IsInstanceOfType (s.what) && s.start <= end && s.end >= start).Select (s => s.what).ToArray ();

		public void RemoveSpan (Java.Lang.Object what) => spans.RemoveAll (s => s.what == what);

		public override string ToString () => text;
	}

	public class EditableFactory : Java.Lang.Object {
		public virtual IEditable NewEditable (ICharSequence source) => new SpannableStringBuilder (source);
	}

	public class TextChangedEventArgs : EventArgs {
		public TextChangedEventArgs (IEnumerable<char> text, int start, int beforeCount, int afterCount)
		{
			Text = text;
			Start = start;
			BeforeCount = beforeCount;
			AfterCount = afterCount;
		}

		public IEnumerable<char> Text { get; }

		public int Start { get; }

		public int BeforeCount { get; }

		public int AfterCount { get; }
	}
}

namespace Android.Text.Style {
	public class ForegroundColorSpan : Java.Lang.Object {
		public ForegroundColorSpan (Android.Graphics.Color color)
		{
			ForegroundColor = color.ToArgb ();
		}

		public int ForegroundColor { get; }
	}
}
