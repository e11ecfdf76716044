/*
 * Carries navigation values for a post form; GetContentUrl builds a new ContentUrl from Url on
 * each call.
 */
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams
{
	public record PostFormNavParams : INavParams
	{
		public string Url { get; init; }

		public string Title { get; init; }

		public string SubmitButtonText { get; init; }

		public ContentUrl GetContentUrl()
		{
			return new ContentUrl(this.Url);
		}
	}
}
