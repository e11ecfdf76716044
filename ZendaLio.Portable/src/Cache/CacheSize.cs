/*
 * Carries a cache size as a single long Length value.
 */
namespace ZendaLio.Portable.Cache;

public class CacheSize
{
    public long Length { get; set; }
}
