/*
 * Enumerates three members; User is 0 and the default, AdminNewSelection 2.
 */
namespace ZendaLio.Portable.Models
{
    public enum AppIconSelectionType
    {
        User,
        
        AdminRegistration,
        
        AdminNewSelection
    }
}
