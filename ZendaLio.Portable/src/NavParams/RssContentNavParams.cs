/*
 * Adds a web URL, title and featured image to ContentNavParams; OpenInternalWebView always returns
 * true, whatever the other values are.
 */
using CommunityToolkit.Mvvm.Messaging;

using ZendaLio.Portable.Models;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.ViewModels.Content;

namespace ZendaLio.Portable.NavParams
{
	public record RssContentNavParams : ContentNavParams
	{
		public bool OpenInternalWebView => true;

		public string WebUrl { get; init; }

		public string Title { get; init; }

		public ImageViewModel FeaturedImage { get; init; }
	}
}
