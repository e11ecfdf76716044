namespace ZendaLio.Portable.Models
{
    // We need this interface so we can treat wrapped TItemProfile types as a composition of TItemProfile
    // and TItemResult, where TItemProfile is one of Events, Competitions, Compliance, Content, Surveys or Resources
    public interface ISearchItem<TItemProfile>
    {
        /// <summary>
        /// The wrapped profile; the search result data sits beside it on the implementing type.
        /// </summary>
        TItemProfile Item { get; set; }
    }
}
