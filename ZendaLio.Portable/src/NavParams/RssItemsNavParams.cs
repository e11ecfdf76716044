/*
 * Carries a single RssContent value as the navigation parameter.
 */
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams
{
	public record RssItemsNavParams : INavParams
	{
		public RssContent RssContent { get; init; }
	}
}
