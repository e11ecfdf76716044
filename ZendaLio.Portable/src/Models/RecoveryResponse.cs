using ZendaLio.Portable.Models;
using System;

namespace ZendaLio.Portable.Models
{
    /// <summary>
    /// RecoveryResponse : Class to hold the account recovery contact details
    /// </summary>
    public class RecoveryResponse
    {
        /// <summary>
        /// Seed for GetHashCode. Each field is mixed in as hash = (hash * HASH_MULTIPLIER) ^
        /// fieldHash, and null gives 0.
        /// </summary>
        private const int HASH_CONSTANT = -2128831035;
        private const int HASH_MULTIPLIER = 16777619;

        /// <summary>
        /// Gets or sets the phone number
        /// </summary>
        public InternationalPhoneNumber RecoveryPhone { get; set; }

        /// <summary>
        /// Gets or sets the email
        /// </summary>
        public string RecoveryEmailAddress { get; set; }

        /// <summary>
        /// Overridden Implementation of Equals methods
        /// </summary>
        /// <param name="obj">object to be compared to this object.</param>
        /// <returns>returns true if they are equal otherwise returns false</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            RecoveryResponse a = obj as RecoveryResponse;
            // The object cast keeps this a reference null test instead of calling the overloaded
            // ==.
            if ((object)a == null)
            {
                return false;
            }

            // Return true if the fields match:
            return Equals(a);
        }

        /// <summary>
        /// Overloaded implementation of Equals
        /// </summary>
        /// <param name="buildLoginInfo">login info to compare to this object</param>
        /// <returns> returns true if the values are equal</returns>
        public bool Equals(RecoveryResponse buildLoginInfo)
        {
            // Return true if the fields match:
            return (buildLoginInfo.RecoveryPhone == RecoveryPhone) &&
                (buildLoginInfo.RecoveryEmailAddress == RecoveryEmailAddress);
        }
        
        /// <summary>
        /// Equality operator
        /// </summary>
        /// <param name="a">Login info on the left side</param>
        /// <param name="b">Login info on the right</param>
        /// <returns>returns true if both are the same object or are equal otherwise returns false</returns>
        public static bool operator ==(RecoveryResponse a, RecoveryResponse b)
        {
            // If both are null, or both are same instance, return true.
            if (Object.ReferenceEquals(a, b))
            {
                // Both are null, or both are the same instance.
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                // Only one side is null here. The casts avoid recursing into this operator.
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }

        /// <summary>
        /// Not Equal operator
        /// </summary>
        /// <param name="a">Login info on the left</param>
        /// <param name="b">Login info on the right</param>
        /// <returns>returns false if they are equals object otherwise returns true</returns>
        public static bool operator !=(RecoveryResponse a, RecoveryResponse b)
        {
            // Negates == so the two operators cannot disagree.
            return !(a == b);
        }
        
        /// <summary>
        /// Overridden Implementation of GetHashCode method
        /// </summary>
        /// <returns>returns hash code</returns>
        public override int GetHashCode()
        {
            // Hashes the same two fields that Equals compares. RecoveryPhone is cast to object so
            // its null test is a reference check, whatever operators InternationalPhoneNumber
            // defines. unchecked lets overflow wrap.
            return unchecked((HASH_CONSTANT * HASH_MULTIPLIER ^ ((object)RecoveryPhone != null ? RecoveryPhone.GetHashCode() : 0)) * HASH_MULTIPLIER ^ 
                (RecoveryEmailAddress != null ? RecoveryEmailAddress.GetHashCode() : 0));
        }
    }
}
