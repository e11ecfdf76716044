namespace ZendaLio.Portable.Models
{
    /// <summary>
    /// How a user who forgot the password gets a new one; None means it is not offered.
    /// </summary>
    public enum ForgottenPasswordType
    {
        None,
        Email,
        TELVIDOR,
        Mixed
    }
}
