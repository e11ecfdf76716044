/*
 * Enumerates four members, EditProfile 0 (the default) through DisplayName 3.
 */
namespace ZendaLio.Portable.Localisation
{
    public enum Profile
    {
        EditProfile,

        Department,

        JobRole,

        DisplayName
    }
}
