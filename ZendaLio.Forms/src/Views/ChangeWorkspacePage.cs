namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// The base of the branded pages shown before login (welcome, login, registration), whose
    /// view models tell whether the user may go back and choose another workspace.
    /// </summary>
    public class ChangeWorkspacePage : TABContentPage
    {
    }
}
