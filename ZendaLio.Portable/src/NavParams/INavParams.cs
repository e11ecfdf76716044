namespace ZendaLio.Portable.NavParams
{
    /// <summary>
    /// Marks the parameters that a view model receives when it is navigated to.
    /// </summary>
    public interface INavParams
    {
    }
}
