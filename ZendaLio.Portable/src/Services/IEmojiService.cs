/*
 * Maps text to an emoji string.
 */
namespace ZendaLio.Portable.Services
{
    public interface IEmojiService
    {
        public string GetEmoji(string text);
    }
}
