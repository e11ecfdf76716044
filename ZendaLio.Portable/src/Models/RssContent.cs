using Newtonsoft.Json;
using ZendaLio.Portable.ViewModels;
using System.Collections.Generic;

namespace ZendaLio.Portable.Models
{
    /// <summary>
    /// DisplayDateType below is read and written under the JSON name "displayDate".
    /// </summary>
    [JsonObject(Title = "Rss")]
    public class RssContent : Content, IPage<WebContent>
    {
        public string FeedUrl { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the hero should be displayed
        /// </summary>
        public bool DisplayHero { get; set; }

        /// <summary>
        /// Gets or sets the layout.
        /// </summary>
        /// <value>The layout.</value>
        public LayoutType Layout { get; set; }

        /// <summary>
        /// Gets or sets the type of the display date.
        /// </summary>
        /// <value>The type of the display date.</value>
        [JsonProperty(PropertyName = "displayDate")]
        public DisplayDateType DisplayDateType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the icons should be displayed
        /// </summary>
        public bool DisplayIcons { get; set; }

        /// <summary>
        /// Paging state: the next and previous URLs and skip counts. The counts are nullable, so
        /// each may be absent.
        /// </summary>
        public string NextUrl { get; set; }
        public string PreviousUrl { get; set; }
        public int? NextSkip { get; set; }
        public int? PreviousSkip { get; set; }
        public int? TotalItemCount { get; set; }

        /// <summary>
        /// Items satisfies IPage&lt;WebContent&gt;.
        /// </summary>
        public IList<WebContent> Items { get; set; }
    }
}
