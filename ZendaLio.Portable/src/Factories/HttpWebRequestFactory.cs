/*
 * Wraps WebRequest.CreateHttp behind IHttpWebRequestFactory so that callers receive HttpWebRequest
 * objects through injection.
 */
using System;
using System.Net;

namespace ZendaLio.Portable.Factories
{
    public class HttpWebRequestFactory : IHttpWebRequestFactory
    {
        public HttpWebRequest CreateHttp(Uri uri)
        {
            return WebRequest.CreateHttp(uri);
        }
    }
}
