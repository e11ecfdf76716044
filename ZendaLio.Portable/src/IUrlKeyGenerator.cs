/*
 * Maps a URL to a key string and gives a Regex for the pages of an item key.
 */
using System.Text.RegularExpressions;
namespace ZendaLio.Portable
{
    public interface IUrlKeyGenerator
    {
        string UrlToKey(string url);
        Regex PatternForPagesOfItem(string itemKey);
    }
}
