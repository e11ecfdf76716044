/*
 * Acknowledgement states; Unset is member zero, so it is the default value.
 */
namespace ZendaLio.Portable.Models.Acknowledgements
{
    public enum AcknowledgementStatus
    {
        Unset,
        Open,
        Completed,
        Closed,
        NoPermission,
        Unspecified,
        Inactive
    }
}
