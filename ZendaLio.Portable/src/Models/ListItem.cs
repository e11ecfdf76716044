/*
 * A menu or list entry with value equality over all five of its fields.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models
{
    public class ListItem : IEquatable<ListItem>
    {
        public int Id { get; set; }
        public string Title { get; set; }
        [JsonProperty("Type")]
        public ContentType ContentType { get; set; }
        public string Url { get; set; }
        public bool Selected { get; set; }

        public override bool Equals(object obj) => this.Equals(obj as ListItem);

        /// <summary>
        /// Selected is part of equality, so toggling it makes an item unequal to its earlier copy
        /// and changes its hash.
        /// </summary>
        public bool Equals(ListItem other)
        {
            return other != null &&
                   Id == other.Id &&
                   Title == other.Title &&
                   ContentType == other.ContentType &&
                   Url == other.Url &&
                   Selected == other.Selected;
        }

        /// <summary>
        /// Combines the same fields Equals compares with multiply-add steps. The string fields go
        /// through the default comparer, which gives 0 for null.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = -1078893995;
            hashCode = hashCode * -1521134295 + Id.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Title);
            hashCode = hashCode * -1521134295 + ContentType.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Url);
            hashCode = hashCode * -1521134295 + Selected.GetHashCode();
            return hashCode;
        }
    }
}
