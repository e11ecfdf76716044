namespace ZendaLio.Portable.NavParams;

/// <summary>
/// This record is used for navigation to the login popup from <c>ToolkitContainerViewModel</c>.
/// </summary>
public record LoginNavParams
    : INavParams
{
    /// <summary>
    /// Gets a toolkit Uri of the current application. Currently it is used to display the header bar
    /// on the login popup.
    /// </summary>
    public ToolkitUrl ToolkitUrl { get; init; }

    /// <summary>
    /// This prevents the user from accessing the protected parameterless constructor except through other constructors:
    /// https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/compiler-messages/cs7036.
    /// </summary>
    /// It has to be protected as the record types that inherit from this type don't technically have a parameterless
    /// constructor either, but we would still not want to use this constructor outside of the inheritance chain, yet
    /// the inheriting records does require it to exist.
    /// See discussion here: https://github.com/dotnet/roslyn/issues/8071.
    protected LoginNavParams(LoginNavParams original) =>
        ToolkitUrl = original.ToolkitUrl;

    /// <summary>
    /// Initializes a new instance of the <see cref="LoginNavParams"/>.
    /// This ctor is required to be public for deserialization of the derived type to work.
    /// </summary>
    public LoginNavParams()
    {
    }
}
