/*
 * Carries Content plus an optional DeepLinkComment, which may be null.
 */
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams
{
	public record SocialNavParams : INavParams
	{
		public Content Content { get; init; }
		public SocialComment? DeepLinkComment { get; init; }
	}
}
