/*
 * Holds one cached value of type T together with its ETag, expiry time and last-modified time.
 */
namespace ZendaLio.Portable.Cache;

public class CacheContent<T>
{
    public string? ETag
    {
        get;
        set;
    }

    public DateTimeOffset? Expires
    {
        get;
        set;
    }

    public DateTimeOffset? DateModified
    {
        get;
        set;
    }

    public T? Content
    {
        get;
        set;
    }
}
