/*
 * Models one onboarding step: its package name, position, step name, and required and skipped
 * flags. Value equality covers package name, index, step name and the required flag, but not
 * Skipped, so a step compares equal before and after it is skipped. The operators handle null and
 * same-instance cases, then defer to the typed Equals, which StepsResource uses to compare step
 * lists.
 */
using System;

namespace ZendaLio.Portable.Models
{
    public class UserOnboardingStep
    {
        private const int HASH_CONSTANT = -2128831035;
        private const int HASH_MULTIPLIER = 16777619;

        public string PackageName
        {
            get; set;
        }

        public int Index
        {
            get; set;
        }

        public string OnboardingStep
        {
            get; set;
        }

        public bool Required
        {
            get; set;
        }

        public bool Skipped { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            UserOnboardingStep a = obj as UserOnboardingStep;
            if ((object)a == null)
            {
                return false;
            }

            // Return true if the fields match:
            return Equals(a);
        }

        /// <summary>
        /// Reads members of the argument directly, so it must not be null. Equals(object) and the
        /// == operator check for null before calling it.
        /// </summary>
        public bool Equals(UserOnboardingStep authentication)
        {
            // Return true if the fields match:
            return (authentication.PackageName == PackageName) &&
                (authentication.Index == Index) &&
                (authentication.OnboardingStep == OnboardingStep) &&
                (authentication.Required == Required);
        }

        public static bool operator ==(UserOnboardingStep a, UserOnboardingStep b)
        {
            // If both are null, or both are same instance, return true.
            if (Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }

        public static bool operator !=(UserOnboardingStep a, UserOnboardingStep b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Starts from HASH_CONSTANT times HASH_MULTIPLIER, then for each of the four compared
        /// members XORs in its hash and multiplies again. The unchecked block lets the products
        /// wrap. Skipped is left out, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return unchecked((((HASH_CONSTANT * HASH_MULTIPLIER ^ (PackageName != null ? PackageName.GetHashCode() : 0)) * HASH_MULTIPLIER ^
                (Index != null ? Index.GetHashCode() : 0)) * HASH_MULTIPLIER ^
                (OnboardingStep != null ? OnboardingStep.GetHashCode() : 0)) * HASH_MULTIPLIER ^ (Required != null ? Required.GetHashCode() : 0));
        }
    }
}
