/*
 * Parses a push or deep-link URL into the identifiers it names: an app GUID with optional content
 * and comment ids, a locker file id, a planner event id, or flags for the locker root and the
 * notification center. TryParse runs one regex over the string and copies each named group that
 * matched into a new instance, which keeps the raw string in Url. FromPushUrl wraps TryParse so
 * that failure gives null instead of false. ToApiUrlRelative then turns the app and content ids
 * into an API path.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZendaLio.Portable
{
    public sealed class ToolkitUrl
    {
        private string _url;

        public string Url
        {
            get
            {
                return _url;
            }
        }

        /// <summary>
        /// Settable within the assembly, unlike the other parsed values, which only TryParse
        /// assigns.
        /// </summary>
        public Guid? AppGuid { get; internal set; }

        public int? ContentId { get; private set; }

        public int? CommentId { get; private set; }

        public bool LockerSetupReset { get; private set; }

        public int? LockerFileId { get; private set; }

        public bool NotificationCenter { get; private set; }

        public int? PlannerEventId { get; private set; }

        /// <summary>
        /// Example: "/a/{guid}/Content/Index/42/Comment/7" yields AppGuid, ContentId 42 and
        /// CommentId 7, and "/Locker/15" yields LockerFileId 15. "/Locker" or "/Locker/" at the
        /// very end sets LockerSetupReset. Matching ignores case and is not anchored, so these
        /// segments can sit anywhere in the string, after any scheme and host.
        /// </summary>
        private static readonly Regex UrlRegex = new Regex(@"(/a/(?<AppGuid>[A-Za-z0-9]{8}-[A-Za-z0-9]{4}-[A-Za-z0-9]{4}-[A-Za-z0-9]{4}-[A-Za-z0-9]{12})(/Content/(Index/)*(?<ContentId>[0-9]+)(/Comment/(?<CommentId>[0-9]+))*)*|(/(?<LockerSetupReset>(Locker+$|Locker/+$))|(/Locker/(?<LockerFileId>[0-9]+))|(/planner/events/(?<PlannerEventId>[0-9]+))|(/(?<NotificationCenter>(NotificationCenter+$|NotificationCenter/+$)))))", RegexOptions.IgnoreCase);

        private ToolkitUrl(string url)
        {
            _url = url;
        }

        /// <summary>
        /// Parses the given push url into a URL object.
        /// This method will not throw an exception if the url provided was unable to be parsed.
        /// It instead will return null, so it assumes the url is an optional value.
        /// </summary>
        /// <param name="pushUrl"></param>
        /// <returns></returns>
        public static ToolkitUrl FromPushUrl(string pushUrl)
        {
            ToolkitUrl url;
            if (TryParse(pushUrl, out url))
            {
                return url;
            }

            return null;
        }

        public static bool TryParse(string value, out ToolkitUrl result)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                result = null;
                return false;
            }

            try
            {
                result = null;
                // Matches returns every non-overlapping match, so one string can fill several
                // properties. A later match overwrites an id that an earlier one set.
                var matches = UrlRegex.Matches(value).Cast<Match>().ToList();
                if (!matches.Any())
                {
                    return false;
                }

                result = new ToolkitUrl(value);
                foreach (Match match in matches)
                {
                    Guid parsedGuid;
                    // The group only checks the shape and accepts letters beyond hex. A match that
                    // Guid.TryParse rejects leaves AppGuid unset instead of failing the parse.
                    if (Guid.TryParse(match.Groups["AppGuid"].Value, out parsedGuid))
                    {
                        result.AppGuid = parsedGuid;
                    }

                    Group contentGroup = match.Groups["ContentId"];
                    if (contentGroup.Success)
                    {
                        // A digit run too long for int makes int.Parse throw, and the catch below
                        // turns that into a false result with a null output.
                        result.ContentId = int.Parse(contentGroup.Value);
                    }

                    Group commentGroup = match.Groups["CommentId"];
                    if (commentGroup.Success)
                    {
                        result.CommentId = int.Parse(commentGroup.Value);
                    }

                    Group lockerFileGroup = match.Groups["LockerFileId"];
                    if (lockerFileGroup.Success)
                    {
                        result.LockerFileId = int.Parse(lockerFileGroup.Value);
                    }

                    Group plannerEventGroup = match.Groups["PlannerEventId"];
                    if (plannerEventGroup.Success)
                    {
                        result.PlannerEventId = int.Parse(plannerEventGroup.Value);
                    }

                    // The flags are ORed so that a later match lacking the group cannot clear a
                    // flag set by an earlier one.
                    result.LockerSetupReset = result.LockerSetupReset || match.Groups["LockerSetupReset"].Success;
                    result.NotificationCenter = result.NotificationCenter || match.Groups["NotificationCenter"].Success;
                }

                return true;
            }
            catch (Exception)
            {
                result = null;
                return false;
            }
        }


        public string ToApiUrlRelative()
        {
            if (!this.ContentId.HasValue)
            {
                return string.Format("/api/app/{0}", this.AppGuid);
            }

            // Example: AppGuid g and ContentId 42 give "/api/app/g/content/42". Without a
            // ContentId the path names only the app.
            return string.Format("/api/app/{0}/content/{1}", this.AppGuid, this.ContentId);
        }

        public ToolkitUrl Clone()
        {
            // Every field is a string or a value type, so this shallow copy shares no state that
            // either object can change.
            return (ToolkitUrl)this.MemberwiseClone();
        }
    }
}
