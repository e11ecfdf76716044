/*
 * Returns the text unchanged if a shared Paint reports that it can draw it, and otherwise returns
 * an empty string, so callers can drop emoji that the device font lacks.
 */
using Android.Graphics;
using Java.Lang;
using ZendaLio.Portable.Services;

namespace ZendaLio.Droid.Services
{
    public class EmojiService : IEmojiService

    //http://stackoverflow.com/a/29141417/1298717
    {
        private static Paint Paint = new Paint();

        public string GetEmoji(string text)
        {
            bool hasEmoji = false;
            try
            {
                hasEmoji = Paint.HasGlyph(text);
            }
            catch (NoSuchMethodError)
            {
                // Used when HasGlyph is unavailable: text narrower than 1.25 times a reference
                // emoji counts as drawable.
                float leaf_len = Paint.MeasureText(text);
                float android_len = Paint.MeasureText("🐧");
                hasEmoji = (leaf_len < android_len * 1.25);
            }
            if (!hasEmoji)
            {
                return string.Empty;
            }
            return text;
        }
    }
}
