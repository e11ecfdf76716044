/*
 * Models one hypermedia link on a comment, with flags derived from its method and relation.
 * Equality and hashing use Href, Rel and Method.
 */
using System.Collections.Generic;

namespace ZendaLio.Portable.Models
{
    public class SocialCommentLink
    {
        public string Href { get; set; }
        public string Rel { get; set; }
        public string Method { get; set; }
        /// <summary>
        /// These checks are exact and case-sensitive: a Method of "delete" or a Rel of "Report"
        /// gives false.
        /// </summary>
        public bool IsDelete => Method == "DELETE";
        public bool IsReport => Rel == "report";
        public bool IsPost => Method == "POST";

        public override bool Equals(object obj) =>
            obj is SocialCommentLink link &&
                   Href == link.Href &&
                   Rel == link.Rel &&
                   Method == link.Method;

        /// <summary>
        /// Covers the same three strings as Equals, so links that compare equal hash alike. Null
        /// strings hash through the default comparer without throwing.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = -1379234820;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Href);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Rel);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Method);
            return hashCode;
        }
    }
}
