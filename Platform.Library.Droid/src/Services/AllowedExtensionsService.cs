/*
 * Turns URIs and file extensions into MIME types using Android's content resolver and MimeTypeMap.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Net;
using Android.Webkit;
using ZendaLio.Portable.Services;

namespace Platform.Library.Droid.Services
{
    public class AllowedExtensionsService : IAllowedExtensionsService
    {
        public string getMimeType(Uri uri)
        {
            string mimeType = null;
            if (uri.Scheme.Equals("content"))
            {
                mimeType = Application.Context.ContentResolver.GetType(uri);
            }
            else
            {
                var extension = MimeTypeMap.GetFileExtensionFromUrl(uri.ToString());
                mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension.ToLower());
            }
            return mimeType;
        }

        public IList<string> GetNativeExtensions(IList<string> extensions)
        {
            // A null or empty list gives null, not an empty list.
            if (extensions == null || extensions.Count == 0)
            {
                return null;
            }
            
            // Entries are trimmed only for the blank check and are looked up exactly as given. An
            // extension with no known MIME type adds a null element rather than being dropped.
            return extensions.Where(x=> !string.IsNullOrEmpty(x?.Trim())).Select(x => MimeTypeMap.Singleton?.GetMimeTypeFromExtension(x)).ToList();
        }
    }
}
