namespace ZendaLio.Portable.Models
{
    /// <summary>
    /// Which sign-in flow lorbedor uses.
    /// </summary>
    public enum LoginType
    {
        UsernameAndPassword,
        ExternalProvider
    }
}
