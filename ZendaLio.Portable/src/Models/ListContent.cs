/*
 * One page of a content list, with the paging offsets and URLs for the next and previous pages and
 * the display settings for the list. It serves as a page of Content items.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models
{
    [JsonObject(Title = "List")]
    public class ListContent : Content, ZendaLio.Portable.ViewModels.IPage<Content>
    {
        /// <summary>
        /// Icons are shown and Links is an empty collection unless the payload supplies other
        /// values.
        /// </summary>
        public ListContent()
        {
            DisplayIcons = true;
            Links = new List<LinkResource>();
        }

        /// <summary>
        /// Skip values for requesting the neighbouring pages; null when there is no such page.
        /// </summary>
        public int? NextSkip { get; set; }
        public int? PreviousSkip { get; set; }
        public int? TotalItemCount { get; set; }

        public IList<Content> Items { get; set; }
        public string NextUrl { get; set; }
        public string PreviousUrl { get; set; }
        public bool DisplayHero { get; set; }
        public LayoutType Layout { get; set; }
        public DisplayDateType DisplayDateType { get; set; }
        public bool DisplayIcons { get; set; }
        public bool DisplayGradients { get; set; }
        public string PostButtonText { get; set; }
        public string PostFormUrl { get; set; }
        public ICollection<LinkResource> Links { get; set; }
        public HeroType HeroType { get; set; }
    }
}
