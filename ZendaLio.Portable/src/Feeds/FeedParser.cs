using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Feeds
{
    /// <summary>
    /// Reads the items of an RSS 2.0 feed as web content: title, link and publication date. Empty or
    /// malformed input gives an empty list.
    /// </summary>
    public class FeedParser : IFeedParser
    {
        public List<WebContent> Parse(string feed)
        {
            try
            {
                return XDocument.Parse(feed).Descendants("item").Select(item => new WebContent
                {
                    ContentType = ContentType.Web,
                    Title = (string)item.Element("title"),
                    WebUrl = (string)item.Element("link"),
                    PublishDate = DateTimeOffset.TryParse((string)item.Element("pubDate"), out var date) ? date : (DateTimeOffset?)null,
                }).ToList();
            }
            catch (Exception)
            {
                return new List<WebContent>();
            }
        }
    }
}
