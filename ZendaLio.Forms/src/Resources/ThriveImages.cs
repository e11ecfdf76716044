/*
 * Names image assets with string constants and chooses among them. One method maps a MIME type to
 * a file-type glyph; the other picks a notification bell by unread state and title bar shade.
 */
using System;
using Xamarin.Forms;

namespace ZendaLio.Forms.Resources
{
    public static class ThriveImages
    {
        public const string Doc = "doc";
        public const string Pdf = "pdf";
        public const string Ppt = "ppt";
        public const string Video = "video";
        public const string Image = "image";
        public const string Audio = "mp3";
        public const string Document = "document";
        public const string LockerEmpty = "lockerempty";
        public const string SadCalendar = "sadcalendar";
        public const string SadSpyGlass = "sadspyglass";
        public const string HappySpyGlass = "happyspyglass";
        public const string BellActiveDark = "bellactivedark";
        public const string BellDark = "belldark";
        public const string BellActiveLight = "bellactivelight";
        public const string BellLight = "belllight";
        public const string DefaultProfilePic = "defaultprofilepic";
        public const string DefaultProfilePicCamera = "defaultprofilepiccamera";

        public static string GetMediaTypeGlyph(string type)
        {
            // Checks run in order and the first substring match wins. "application/pdf" gives Pdf,
            // "video/mp4" gives Video, and "application/vnd.ms-powerpoint" or
            // "application/octet-stream" gives Ppt. Anything unmatched, such as "text/plain",
            // falls back to Doc. Matching is case-sensitive.
            if (type.Contains("application/pdf") == true) return Pdf;
            else if (type.Contains("video/") == true) return Video;
            else if (type.Contains("audio/") == true) return Audio;
            else if (type.Contains("image/") == true) return Image;
            else if (type.Contains("powerpoint") == true ||
                type.Contains("application/octet-stream") == true ||
                 type.Contains("presentation") == true ||
                type.Contains("application/vnd.openxmlformats-officedocument.presentationml.presentation") == true)
                return Ppt;
            else
                return Doc;
        }


        public static ImageSource GetNotificationIcon(bool unreadNotifications, bool titleBarColorIsLight)
        {

            // The asset names convert implicitly to an ImageSource. A light title bar gets the
            // Dark bell variants and a dark one gets the Light variants; the Active pair is used
            // when there are unread notifications.
            if (unreadNotifications)
            {

                if (titleBarColorIsLight)
                {
                    return ThriveImages.BellActiveDark;
                }
                else
                {
                    return ThriveImages.BellActiveLight;
                }

            }
            else
            {
                if (titleBarColorIsLight)
                {
                    return ThriveImages.BellDark;
                }
                else
                {
                    return ThriveImages.BellLight;
                }
            }
        }

    }
}
