/*
 * Lifecycle and permission states of an acknowledgement, stored as int with Unset as zero.
 */
#region Using Directives


#endregion

namespace ZendaLio.Portable.Models
{
    public enum AcknowledgementStatus : int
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
