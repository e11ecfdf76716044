namespace ZendaLio.Portable.NavigationParams
{
    /// <summary>
    /// Marks the older navigation parameter classes.
    /// </summary>
    public interface INavigationParams
    {
    }
}
