/*
 * Adds a Video, description text and featured Image to FileNavParams.
 */
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams
{
	public record VideoNavParams : FileNavParams
	{
		public Video Video { get; init; }

		public string Description { get; init; }

		public Image FeaturedImage { get; init; }
	}
}
