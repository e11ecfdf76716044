/*
 * Fetches files through a cache and uploads assets as multipart form posts against one base
 * address. A subclass must call Init first, because each client built by GetHttpClientAndHandler
 * and the upload URL read the values it stores. GetFile builds a fresh client per call and hooks
 * its progress handler to the caller's progress. It then hands the secure cache a send function
 * that adds the organization header and unhooks progress once the response arrives. UploadAsset
 * writes the request body by hand through a web request from the given factory, then parses the
 * JSON reply.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Handlers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Flurl;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Factories;
using HttpClientExtensions = ZendaLio.Portable.Extensions.HttpClientExtensions;
using IO = System.IO;
using ZendaLio.Portable.Models;
using System.Reactive;
using ProgressIO = System.Net.Http.Handlers;

namespace ZendaLio.Portable.Services.ApiServices
{
    public abstract class FileApiService : IFileApiService
    {
        protected readonly ISecureHttpCache _secureCache;
        private readonly IFailedAuthorizationHandler _failedAuthorizationHandler;
        private readonly IProgressMessageHandlerFactory _progressMessageHandlerFactory;
        private readonly ICacheContext _cacheContext;
        /// <summary>
        /// Not assigned in this class; both AddOrganizationHeader and the upload's dynamic headers
        /// read it.
        /// </summary>
        protected IWorkspaceNameResolver _workspaceNameResolver;
        /// <summary>
        /// These three stay null until Init runs and are read each time a client or upload request
        /// is built.
        /// </summary>
        private Func<Task<string>> _newTokenAction;
        private Func<ToolkitUrl> _getToolkitUrl;
        private Uri _baseAddress;

        public FileApiService(ISecureHttpCache secureCache, ICacheContext cacheContext, IFailedAuthorizationHandler failedAuthorizationHandler,
                              IProgressMessageHandlerFactory progressMessageHandlerFactory)
        {
            _secureCache = secureCache;
            _cacheContext = cacheContext;
            _failedAuthorizationHandler = failedAuthorizationHandler;
            _progressMessageHandlerFactory = progressMessageHandlerFactory;
        }

        /// <summary>
        /// Each call builds a new client that is never reused, wrapping the progress handler in the
        /// handler built from the Init values. The one-hour timeout leaves room for long downloads,
        /// and the progress handler is returned so the caller can subscribe to it.
        /// </summary>
        private (HttpClient, ProgressMessageHandler) GetHttpClientAndHandler()
        {
            var progressHandler = _progressMessageHandlerFactory.GetProgressMessageHandler();
            var httpClient = new HttpClient(new TabApiService.UnauthorizedResponseMessageHandler(progressHandler, _newTokenAction, _getToolkitUrl, _failedAuthorizationHandler));
            httpClient.BaseAddress = _baseAddress;
            httpClient.Timeout = TimeSpan.FromHours(1);
            httpClient.AddApiVersionDefaultHeader();
            return (httpClient, progressHandler);
        }

        /// <summary>
        /// The upload URL appends api/asset directly to this base, so it should end in a slash: a
        /// base whose path ends in /v2/ gives /v2/api/asset.
        /// </summary>
        protected void Init(Func<Task<string>> newTokenAction, Func<ToolkitUrl> getToolkitUrl, Uri baseAddress)
        {
            _newTokenAction = newTokenAction;
            _getToolkitUrl = getToolkitUrl;
            _baseAddress = baseAddress;
        }

        public Task<bool> FileIsInCache(string url)
        {
            return _secureCache.UrlIsCached(url);
        }

        public IObservable<byte[]> GetFile(string url, IProgress<double> progress, CancellationToken? cancellationToken)
        {
            var httpClientAndHandler = GetHttpClientAndHandler();

            // A local function, so the very same delegate can be removed after the send.
            void ReceiveProgressEvent(object sender, ProgressIO.HttpProgressEventArgs e) => progress.Report(e.ProgressPercentage);

            httpClientAndHandler.Item2.HttpReceiveProgress += ReceiveProgressEvent;

            return _secureCache.GetAnyCachedThenLatest<byte[]>(url,
                                                               async request =>
                                                               {
                                                                   AddOrganizationHeader(request.Headers);
                                                                   // A null token becomes CancellationToken.None. By
                                                                   // default SendAsync returns only after the body is
                                                                   // buffered, so receive progress has finished before
                                                                   // the handler is unhooked.
                                                                   var response = await httpClientAndHandler.Item1.SendAsync(request, cancellationToken.GetValueOrDefault()).ConfigureAwait(false);
                                                                   httpClientAndHandler.Item2.HttpReceiveProgress -= ReceiveProgressEvent;
                                                                   return response;
                                                               });
        }

       public async Task<Asset> UploadAsset(IO.Stream stream, string fileName, IProgress<double> progress, IHttpWebRequestFactory webRequestFactory, CancellationToken cancellationToken)
        {
            // The hex tick count makes a boundary unlikely to occur in the file. Each part opens
            // with two dashes and the boundary, and the body closes with two more dashes after it.
            var boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");
            var request = webRequestFactory.CreateHttp(new Uri($"{_baseAddress}api/asset"));
            request.ContentType = $"multipart/form-data; boundary={boundary}";
            request.Method = "POST";
            // Without write buffering and with chunked transfer, the file streams out without
            // being held in memory or needing a Content-Length.
            request.AllowWriteStreamBuffering = false;
#pragma warning disable CS0618 // Type or member is obsolete
            request.SendChunked = true;
#pragma warning restore CS0618 // Type or member is obsolete
            // Milliseconds, so 200 seconds.
            request.Timeout = 200000;
            request.Headers.ApplyDynamicHeaders(_cacheContext, _workspaceNameResolver);

            // The stream must be seekable; rewinding sends the whole content even if it was
            // already read.
            stream.Seek(0, IO.SeekOrigin.Begin);
            var boundaryBytes = Encoding.ASCII.GetBytes("--" + boundary + "\r\n");

            using (var requestStream = request.GetRequestStream())
            {
                var header = $"Content-Disposition: form-data; name=\"file\"; filename=\"{fileName}\"\r\n\r\n";
                var headerBytes = Encoding.UTF8.GetBytes(header);
                await requestStream.WriteAsync(boundaryBytes, 0, boundaryBytes.Length, cancellationToken);
                await requestStream.WriteAsync(headerBytes, 0, headerBytes.Length, cancellationToken);
                var totalBytesRead = 0;
                
                var buffer = new byte[4096];
                int bytesRead;
                while ((bytesRead = await stream.ReadAsync(buffer, 0, buffer.Length, cancellationToken)) > 0)
                {
                    await requestStream.WriteAsync(buffer, 0, bytesRead, cancellationToken);
                    totalBytesRead += bytesRead;
                    // Reports the running byte count, so after two full buffers the value is 8192.
                    progress.Report(totalBytesRead);
                }

                var endBoundaryBytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
                await requestStream.WriteAsync(endBoundaryBytes, 0, endBoundaryBytes.Length, cancellationToken);
            }

            // A non-success status surfaces here as a WebException instead of reaching the JSON
            // parse.
            var webResponse = await request.GetResponseAsync();

            using (var response = (HttpWebResponse)webResponse)
            using (var requestStream = response.GetResponseStream())
            {
                    using (var reader = new IO.StreamReader(requestStream))
                    {   
                        return  JsonConvert.DeserializeObject<Asset>(await reader.ReadToEndAsync());
                    }
            }
        }
        
    
        /// <summary>
        /// Removing first keeps a single Organization value when the same headers pass through
        /// again. A blank or whitespace name leaves no Organization header.
        /// </summary>
        private void AddOrganizationHeader(System.Net.Http.Headers.HttpHeaders headers)
        {
            var workspaceName = _workspaceNameResolver.GetWorkspaceName();
            headers.Remove("Organization");

            if (!string.IsNullOrWhiteSpace(workspaceName))
            {
                headers.Add("Organization", workspaceName);
            }
        }
    }
}
