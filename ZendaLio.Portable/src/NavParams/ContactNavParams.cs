/*
 * Passes a single item of any type TViewModel to a navigation target.
 */
namespace ZendaLio.Portable.NavParams;

public record ContactNavParams<TViewModel> : INavParams
{
    public TViewModel Item { get; init; }
}
