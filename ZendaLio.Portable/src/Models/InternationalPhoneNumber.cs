/*
 * An international phone number split into a country code and a local number. Two numbers are
 * equal when both strings match exactly, and the hash is built from the same two strings so that
 * equal values hash alike.
 */
using System;

namespace ZendaLio.Portable.Models
{
    public class InternationalPhoneNumber
    {
        public string ISO3166CountryCode { get; set; }
        public string LocalPhoneNumber { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var viewModel = obj as InternationalPhoneNumber;
            if (viewModel == null)
                return false;
            else
                return Equals(viewModel);
        }

        /// <summary>
        /// Uses ordinal string equality, so different spacing or letter case makes two numbers
        /// unequal.
        /// </summary>
        public bool Equals(InternationalPhoneNumber buildLoginInfo)
        {
            return buildLoginInfo.ISO3166CountryCode == this.ISO3166CountryCode &&
                   buildLoginInfo.LocalPhoneNumber == this.LocalPhoneNumber;
        }

        /// <summary>
        /// Reference equality covers two nulls and the same instance; after that, a single null is
        /// unequal, and only then are the values compared.
        /// </summary>
        public static bool operator ==(InternationalPhoneNumber a, InternationalPhoneNumber b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return a.Equals(b);
        }

        public static bool operator !=(InternationalPhoneNumber a, InternationalPhoneNumber b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Mixes both fields with FNV-style steps; a null field adds 0 at its step.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = (int)2166136261;

                hash = (hash * 16777619) ^ (ISO3166CountryCode != null ? ISO3166CountryCode.GetHashCode() : 0);
                hash = (hash * 16777619) ^ (LocalPhoneNumber != null ? LocalPhoneNumber.GetHashCode() : 0);
                return hash;
            }
        }
    }
}
