/*
 * Carries one StorageKey string as the navigation parameter for this view model.
 */
namespace ZendaLio.Portable.NavParams;

public record StickyFilterViewModelNavParams : INavParams
{
	public string StorageKey { get; init; }
}
