/*
 * Carries a TAndCs value in Terms as the navigation parameter.
 */
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams
{
	public record TermsNavParams : INavParams
	{
		public TAndCs Terms { get; init; }
	}
}
