/*
 * File transfer: download by URL as an observable of bytes with progress, check whether a URL is
 * cached, and upload a stream as an Asset.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Services
{
    public interface IFileApiService
    {
        /// <summary>
        /// The token is nullable here, unlike UploadAsset, where one must be passed.
        /// </summary>
        IObservable<byte[]> GetFile(string url, IProgress<double> progress, CancellationToken? cancellationToken);
        Task<bool> FileIsInCache(string url);
        Task<Asset> UploadAsset(Stream stream, string fileName, IProgress<double> progress, IHttpWebRequestFactory httpWebRequestFactory, CancellationToken cancellationToken);
    }
}
