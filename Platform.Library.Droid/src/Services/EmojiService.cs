/*
 * Returns the text unchanged when a shared Paint judges it to draw as an emoji glyph, and an empty
 * string otherwise.
 */
using Android.Graphics;
using Java.Lang;
using ZendaLio.Portable.Services;

namespace Platform.Library.Droid.Services
{
    public class EmojiService : IEmojiService
    {
        private static Paint Paint = new Paint();

        public string GetEmoji(string text)
        {
            var hasEmoji = false;
            try
            {
                hasEmoji = Paint.HasGlyph(text);
            }
            catch (NoSuchMethodError)
            {
                // Where HasGlyph is missing, width decides: if the penguin measures 20, text
                // narrower than 25 counts as an emoji.
                var desiredTextWidth = Paint.MeasureText(text);
                var comparisonEmojiTextWidth = Paint.MeasureText("🐧");
                hasEmoji = desiredTextWidth < comparisonEmojiTextWidth * 1.25;
            }

            if (!hasEmoji)
            {
                return string.Empty;
            }
            return text;
        }
    }
}
