/*
 * Carries the text of a comment being reported as objectionable.
 */
namespace ZendaLio.Portable.Models
{
    public class ReportCommentResource
    {
        public string ObjectionableComment { get; set; }
    }
}
