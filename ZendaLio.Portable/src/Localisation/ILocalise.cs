#region Using Directives

using System.Globalization;

#endregion

namespace ZendaLio.Portable.Localisation
{
    /// <summary>
    /// Interface ILocalise.
    /// </summary>
    public interface ILocalise
    {
        /// <summary>
        /// Gets the type of the current cultural info.
        /// </summary>
        /// <returns>CultureInfo.</returns>
        System.Globalization.CultureInfo GetCurrentCultureInfo();
    }
}
