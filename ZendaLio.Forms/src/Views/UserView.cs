namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// A user's row (picture, display name, job role): the author row under the name the user
    /// lists use.
    /// </summary>
    public class UserView : AuthorView
    {
    }
}
