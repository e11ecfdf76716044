/*
 * Builds a URI for a WebFunctionKey and an optional value, and reads the key and the value back
 * from such URIs.
 */
using System;
namespace ZendaLio.Portable
{
    public interface IWebFunctionUrlParser
    {
        Uri GetUri(WebFunctionKey key, string value = null);
        string GetValue(Uri uri);
        WebFunctionKey GetWebFunction(Uri uri);
        bool IsWebFunctionUrl(Uri uri);
    }
}
