namespace ZendaLio.Portable.Services
{
    public interface ISystemColorService
    {
        /// <summary>
        /// Colors are returned as strings.
        /// </summary>
        string GetSystemBackgroundColor();

        /// <summary>
        /// Color of hyperlinks. Typically shade of blue.
        /// </summary>
        /// <returns></returns>
        string GetLinkColor();

        /// <summary>
        /// Color of text on primary colored background. This is most typically white or black.
        /// </summary>
        /// <returns></returns>
        string GetPrimaryBodyColor();
    }
}
