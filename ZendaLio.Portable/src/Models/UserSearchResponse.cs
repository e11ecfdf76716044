/*
 * Gives user search responses value equality over NextUrl, PreviousUrl and the Profiles sequence,
 * with a matching hash code and operators.
 */
using System;
using System.Linq;
using ZendaLio.Portable.Extensions;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZendaLio.Portable.Models
{
    public class UserSearchResponse : BaseSearchResponse<UserProfile>, IEquatable<UserSearchResponse>
    {
        public override bool Equals(object obj)
        {
            return this.Equals(obj as UserSearchResponse);
        }

        public bool Equals(UserSearchResponse other)
        {
            // The null check goes through the overloaded operator, which settles a null side
            // inside EqualityComparer without calling back into Equals.
            return (other != null) &&
                   NextUrl == other.NextUrl && 
                   PreviousUrl == other.PreviousUrl && 
                   Profiles.SequenceEqualOrBothNull(other.Profiles);
        }

        public override int GetHashCode()
        {
            // Mixes the same three members that Equals compares, multiplying by a fixed constant
            // before adding each one.
            int hashCode = -711598031;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(NextUrl);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(PreviousUrl);
            hashCode = hashCode * -1521134295 + Profiles.SequenceHashCode();
            return hashCode;
        }
        /// <summary>
        /// EqualityComparer handles nulls first: two nulls are equal, one null is unequal,
        /// otherwise Equals(UserSearchResponse) decides.
        /// </summary>
        public static bool operator ==(UserSearchResponse left, UserSearchResponse right) => EqualityComparer<UserSearchResponse>.Default.Equals(left, right);
        public static bool operator !=(UserSearchResponse left, UserSearchResponse right) => !(left == right);
    }
}
