/*
 * Produces an HttpWebRequest for a given Uri through one method.
 */
using System;
using System.Net;

namespace ZendaLio.Portable.Factories
{
    public interface IHttpWebRequestFactory
    {
        HttpWebRequest CreateHttp(Uri uri);
    }
}
