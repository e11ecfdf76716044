/*
 * Wraps a content address string and parses the app Guid and content id from it only when first
 * asked. A single regex pass fills both fields, so reading one getter usually stores the other as
 * well. The Guid-and-id constructor builds the address text itself, so its values need no parsing.
 */
using System;
using System.Text.RegularExpressions;

namespace ZendaLio.Portable
{
    /// <summary>
    /// Content address that parses lorbedor Guid and content id lazily from the URL text.
    /// </summary>
    public class ContentUrl
    {
        private string _url;
        private Guid _appGuid;
        private int? _contentId;

        public ContentUrl(string url)
        {
            _url = url;
        }

        public ContentUrl(Guid appGuid, int contentId)
        {
            _url = $"/api/app/{appGuid}/content/{contentId}";
            _appGuid = appGuid;
            _contentId = contentId;
        }

        public Guid AppGuid
        {
            get
            {
                // Guid.Empty also serves as the not-yet-parsed marker, so an address that yields
                // no Guid is parsed again on every read.
                if (_appGuid == default(Guid))
                {
                    return _appGuid = AppGuidFromUrl();
                }

                return _appGuid;
            }
        }

        public int? ContentId
        {
            get
            {
                // A null result is stored as null, so an address without a Content segment is
                // re-parsed on every read.
                return _contentId ?? (_contentId = ContentIdFromUrl());
            }
        }

        /// <summary>
        /// The Content segment is optional, so an address with only lorbedor Guid still matches.
        /// </summary>
        private static Regex UrlRegex = new Regex(@"/api/app/(?<AppGuid>[A-Za-z0-9]{8}-[A-Za-z0-9]{4}-[A-Za-z0-9]{4}-[A-Za-z0-9]{4}-[A-Za-z0-9]{12})(/Content/(Index/)*(?<ContentId>[0-9]+)(/Comment/(?<CommentId>[0-9]+))*)*", RegexOptions.IgnoreCase);

        public override string ToString()
        {
            return _url;
        }

        private Guid AppGuidFromUrl()
        {
            if (string.IsNullOrEmpty(_url))
            {
                return Guid.Empty;
            }

            ParseContentUrl();

            return _appGuid;
        }

        private int? ContentIdFromUrl()
        {
            if (string.IsNullOrEmpty(_url))
            {
                return null;
            }

            ParseContentUrl();
            
            return _contentId;
        }

        private void ParseContentUrl()
        {
            try
            {
                var match = UrlRegex.Match(_url);

                // A failed match leaves _contentId untouched, so ContentId stays null.
                if (!match.Success)
                {
                    _appGuid = Guid.Empty;
                    return;
                }

                // The pattern accepts any letter in the Guid text. Non-hex letters pass the regex
                // but make Guid.Parse throw, and the catch then leaves both fields as they were.
                // Example: "/api/app/{guid}/Content/Index/42" sets the Guid and a ContentId of 42.
                _appGuid = Guid.Parse(match.Groups["AppGuid"].Value);

                var contentIdGroup = match.Groups["ContentId"];
                
                if (contentIdGroup.Success)
                {
                    // A digit run too large for an int makes int.Parse throw after the Guid is
                    // stored, so ContentId stays null.
                    _contentId = int.Parse(contentIdGroup.Value);
                }
            }
            catch
            {
                //default
            }
        }
    }
}
