/*
 * Maps content kinds to their model classes, and MIME types to content kinds.
 */
namespace ZendaLio.Portable.Models;

public static class ContentTypeExtensions
{
    /// <summary>
    /// Returns the Content subclass for each of the nine listed kinds and null for any other, so
    /// callers must handle null.
    /// </summary>
    public static Type GetModelType(this ContentType contentType)
    {
        switch (contentType)
        {
            case ContentType.List:
                return typeof(ListContent);
            case ContentType.Page:
                return typeof(PageContent);
            case ContentType.Rss:
                return typeof(RssContent);
            case ContentType.Contact:
                return typeof(ContactContent);
            case ContentType.Web:
                return typeof(WebContent);
            case ContentType.Image:
                return typeof(ImageContent);
            case ContentType.File:
                return typeof(FileContent);
            case ContentType.Video:
                return typeof(VideoContent);
            case ContentType.Error:
                return typeof(ErrorContent);
            default:
                return null;
        }
    }

    /// <summary>
    /// A null MIME type falls back to File. The match is case-insensitive through ToLower, so
    /// "IMAGE/PNG" gives Image. Parameters are not stripped, so "image/png; q=1" gives File.
    /// </summary>
    public static ContentType FromMimeContentType(string contentType)
    {
        if (contentType == null)
        {
            return ContentType.File;
        }

        switch (contentType.ToLower())
        {
            case "image/jpg":
            case "image/jpeg":
            case "image/gif":
            case "image/png":
            case "image/x-png":
                return ContentType.Image;

            case "video/mp4":
                return ContentType.Video;

            default:
                return ContentType.File;
        }
    }
}
