/*
 * Fallback found-in location that carries no data beyond reporting the Unknown kind.
 */
namespace ZendaLio.Portable.Models.Search.FoundInLocation
{
    public record UnknownFoundIn : FoundIn
    {
        public override FoundInType FoundInType => FoundInType.Unknown;
    }
}
