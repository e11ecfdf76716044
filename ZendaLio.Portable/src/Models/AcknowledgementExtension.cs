/*
 * Converts acknowledgement statuses to toggle button states and back. The two mappings are not
 * mirror images: Completed, Closed and NoPermission all become Toggled, which converts back to
 * Completed. An Inactive status becomes an Inactive toggle, which converts back to Closed.
 */
using ZendaLio.Portable.Models.Acknowledgements;

namespace ZendaLio.Portable.Models
{
    public static class AcknowledgementExtension
    {
        /// <summary>
        /// Open is the only status that gives Untoggled, and Unset or any value outside the listed
        /// cases gives Unset.
        /// </summary>
        public static ToggleButtonState ToToggleButtonState(this AcknowledgementStatus acknowledgementStatus)
        {
            switch (acknowledgementStatus)
            {
                case AcknowledgementStatus.Open:
                    return ToggleButtonState.Untoggled;
                case AcknowledgementStatus.Completed:
                case AcknowledgementStatus.Closed:
                case AcknowledgementStatus.NoPermission:
                    return ToggleButtonState.Toggled;
                case AcknowledgementStatus.Inactive:
                    return ToggleButtonState.Inactive;
                case AcknowledgementStatus.Unset:
                default:
                    return ToggleButtonState.Unset;
            }
        }

        /// <summary>
        /// Unset or any value outside the listed cases gives Inactive, so an Unset status converted
        /// there and back ends as Inactive.
        /// </summary>
        public static AcknowledgementStatus ToAcknowledgementStatus(this ToggleButtonState toggleButtonState)
        {
            switch (toggleButtonState)
            {
                case ToggleButtonState.Untoggled:
                    return AcknowledgementStatus.Open;
                case ToggleButtonState.Toggled:
                    return AcknowledgementStatus.Completed;
                case ToggleButtonState.Inactive:
                    return AcknowledgementStatus.Closed;
                case ToggleButtonState.Unset:
                default:
                    return AcknowledgementStatus.Inactive;
            }
        }
    }
}
