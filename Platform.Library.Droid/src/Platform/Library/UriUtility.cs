/*
 * Builds an Android Uri whose last path segment is percent-encoded. The string is parsed, its path
 * segments are rejoined, and that path text is swapped in the URI string for a version with only
 * the final segment encoded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Net;
using Java.Net;
using Uri = Android.Net.Uri;

namespace Platform.Library
{
    public static class UriUtility
    {
        public static Uri FromString(string url)
        {
            Uri parsedUri = Uri.Parse(url);
            var paths = parsedUri.PathSegments;
            var encoded_paths = new List<string>();
            var size = paths.Count;
            for (var i = 0; i < size; i++)
            {
                var path = paths[i];
                if (i == size - 1)
                {
                    // URLEncoder writes a space as '+', so it becomes %20 in the path: 'b c' turns
                    // into 'b%20c'.
                    encoded_paths.Add(URLEncoder.Encode(path, "UTF-8").Replace("+", "%20"));
                }
                else
                {
                    encoded_paths.Add(path);
                }
            }
            var oldpaths = string.Join("/", paths);
            var newpaths = string.Join("/", encoded_paths);
            // Replacing an empty string throws, so a URI with no path is returned unchanged.
            if (string.IsNullOrEmpty(oldpaths))
            {
                //fix for no path android.
                return parsedUri;
            }
            return Uri.Parse(parsedUri.ToString()?.Replace(oldpaths, newpaths));
        }
    }
}
