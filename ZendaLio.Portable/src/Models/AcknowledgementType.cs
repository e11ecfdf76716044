/*
 * Post kinds an acknowledgement can belong to, with Unset as the zero default.
 */
#region Using Directives


#endregion

namespace ZendaLio.Portable.Models
{
    public enum AcknowledgementType : int
	{
        Unset,
		EventPost,
		CompliancePost,
		CompetitionPost
	}
}
