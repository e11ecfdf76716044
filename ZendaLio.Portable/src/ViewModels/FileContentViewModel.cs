/*
 * Backs a file content item. When the base Content property changes to a non-null value, Content
 * is cast to FileContent and its File is wrapped in a FileViewModel, together with the analytics
 * service and the content id. The file's bytes can be read from and written to a secure cache
 * keyed by a location string; a non-empty cached array is exposed through CachedFile.
 * PercentageDownloaded is a bindable value that this class never sets itself.
 */
using System;
using System.Threading.Tasks;
using ZendaLio.Portable.ViewModels.Content;
using ZendaLio.Portable.Models;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Collections.Generic;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Extensions;

namespace ZendaLio.Portable.ViewModels
{
    public class FileContentViewModel : ContentViewModel
    {
        private readonly ISecureCacheService _secureCache;
        private readonly IAnalyticsService _analyticsService;

        private FileViewModel _file;
        private byte[] _cachedFile;
        private float _percentageDownloaded;

        public FileContentViewModel(string contentUrl, ISecureCacheService secureCache, IAnalyticsService analyticsService)
            : base(contentUrl)
        {
            _secureCache = secureCache;
            _analyticsService = analyticsService;
            // Subscribes to its own PropertyChanged so that File is rebuilt whenever Content is
            // replaced.
            PropertyChanged += FileContentViewModel_PropertyChanged;
        }

        public FileViewModel File
        {
            get { return _file; }
            set
            {
                SetProperty(ref _file, value, "File");
            }
        }

        public byte[] CachedFile
        {
            get { return _cachedFile; }
            set
            {
                SetProperty(ref _cachedFile, value, "CachedFile");
            }
        }

        public float PercentageDownloaded
        {
            get { return _percentageDownloaded; }
            set
            {
                SetProperty(ref _percentageDownloaded, value, "PercentageDownloaded");
            }
        }

        private void FileContentViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Content" && Content != null)
            {
                // A direct cast, so a Content of any other type throws InvalidCastException here.
                var fileContent = (FileContent)Content;
                // A FileContent with a null File leaves the previous File value in place.
                if (fileContent.File != null)
                {
                    File = new FileViewModel(_analyticsService, fileContent.File, Content.Id);
                }
            }
        }

        public void GetFileFromCache(string fileLocation)
        {
            // A null or empty location does nothing and leaves CachedFile as it was.
            if (!String.IsNullOrEmpty(fileLocation))
            {
                try
                {
                    // Blocks the caller until the cache observable completes and yields its value.
                    // A missing key surfaces as KeyNotFoundException, which is caught below. A
                    // null or zero-length array leaves CachedFile unchanged.
                    var cachedFile = _secureCache.GetObject<byte[]>(fileLocation).Wait();
                    if (cachedFile != null && cachedFile.Length > 0)
                    {
                        CachedFile = cachedFile;
                    }
                }
                catch(KeyNotFoundException)
                {
                    // We don't have a cached file so do nothing
                }
            }
        }

        /// <summary>
        /// Only writes to the cache; CachedFile is not updated by this call.
        /// </summary>
        public async Task PutFileInCache(string fileLocation, byte[] fileByteArray)
        {
            await _secureCache.InsertObject(fileLocation, fileByteArray);
        }
    }
}
