namespace ZendaLio.Portable.NavParams
{
    /// <summary>
    /// Navigation parameters of the screens that show one planner event occurrence.
    /// </summary>
    public interface IOccurrenceNavParams : INavParams
    {
    }
}
