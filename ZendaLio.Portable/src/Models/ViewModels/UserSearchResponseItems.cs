/*
 * Adapts a user search response to the IPage shape, putting the profiles in Items and keeping the
 * next and previous page URLs.
 */
using ZendaLio.Portable.ViewModels;
using System.Collections.Generic;

namespace ZendaLio.Portable.Models.ViewModels
{
    public class UserSearchResponseItems : IPage<UserProfile>
    {
        public string NextUrl { get; set; }
        public string PreviousUrl { get; set; }

        public int? NextSkip { get; set; }
        public int? PreviousSkip { get; set; }
        public int? TotalItemCount { get; set; }
        public IList<UserProfile> Items { get; set; }

        /// <summary>
        /// Only Profiles and the two URLs are carried over, and the skip and total counts stay
        /// null. The profile list is shared rather than copied, and a null response throws.
        /// </summary>
        public static UserSearchResponseItems FromUserSearchResponse(UserSearchResponse response)
        {
            return new UserSearchResponseItems
            {
                Items = response.Profiles,
                NextUrl = response.NextUrl,
                PreviousUrl = response.PreviousUrl
            };
        }
    }
}
