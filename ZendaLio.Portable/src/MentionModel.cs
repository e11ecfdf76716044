/*
 * Holds a mention's text together with its start and end index.
 */
namespace ZendaLio.Portable
{
    public class MentionModel
    {
        public int StartIndex { get; set; }
        public int EndIndex { get; set; }
        public string Text { get; set; }
    }
}
