/*
 * Specializes the generic search response for team results.
 */
namespace ZendaLio.Portable.Models
{
    public class TeamSearchResponse : BaseSearchResponse<TeamProfile>
    {
    }
}
