/*
 * Models a user's onboarding steps, plus flags for whether the completion modal was seen and
 * whether registration is pending. Equality compares the steps one by one in order, then the two
 * flags. The == and != operators handle null and same-instance cases before calling the typed
 * Equals.
 */
using System;
using System.Collections.Generic;

namespace ZendaLio.Portable.Models
{
    public class StepsResource
    {
        private const int HASH_CONSTANT = -2128831035;
        private const int HASH_MULTIPLIER = 16777619;

        public List<UserOnboardingStep> Steps { get; set; }

        public bool OnboardingCompleteModalSeen { get; set; }

        public bool PendingRegistration { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            StepsResource a = obj as StepsResource;
            if ((object)a == null)
            {
                return false;
            }

            // Return true if the fields match:
            return Equals(a);
        }

        /// <summary>
        /// Reads Steps.Count on both objects without a null check, so both Steps lists must be set
        /// before comparing.
        /// </summary>
        public bool Equals(StepsResource authentication)
        {
            if (authentication.Steps.Count != Steps.Count)
            {
                return false;
            }

            bool flag = false;
            // Uses UserOnboardingStep's != operator, which compares field values, so steps are
            // matched by position. The same steps in a different order make the objects unequal,
            // and the loop stops at the first mismatch.
            for (int i = 0; i < Steps.Count; i++)
            {
                if (Steps[i] != authentication.Steps[i])
                {
                    flag = true;
                    break;
                }
            }

            return (!flag) &&
                (authentication.OnboardingCompleteModalSeen == OnboardingCompleteModalSeen) &&
                (authentication.PendingRegistration == PendingRegistration);
        }

        public static bool operator ==(StepsResource a, StepsResource b)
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

        public static bool operator !=(StepsResource a, StepsResource b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Uses only the step count and the two flags, not the steps' contents. Objects that Equals
        /// calls equal always hash alike, but different step lists of the same length collide.
        /// </summary>
        public override int GetHashCode()
        {
            return unchecked(((HASH_CONSTANT * HASH_MULTIPLIER ^ (Steps != null ? Steps.Count : 0)) * HASH_MULTIPLIER ^
                (OnboardingCompleteModalSeen != null ? OnboardingCompleteModalSeen.GetHashCode() : 0)) * HASH_MULTIPLIER ^ (PendingRegistration != null ? PendingRegistration.GetHashCode() : 0));
        }
    }
}
