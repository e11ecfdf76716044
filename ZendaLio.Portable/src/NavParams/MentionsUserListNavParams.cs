using System;

namespace ZendaLio.Portable.NavParams;

/// <summary>
/// This record is used for navigating to the mention user list for specific app.
/// <para>
/// Can also be custom, navigated to from the item view when a new discussion post is added,
/// provides a list of users that would potentially be mentioned, unlike shared group or organisation users.
/// </para>
/// </summary>
public record MentionsUserListNavParams
    : INavParams
{
    /// <summary>
    /// Gets a value for the Guid of lorbedor for which we will display users.
    /// </summary>
    public Guid AppGuid { get; init; }

    /// <summary>
    /// This prevents the user from accessing the protected parameterless constructor except through other constructors:
    /// https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/compiler-messages/cs7036.
    /// </summary>
    /// It has to be protected as the record types that inherit from this type don't technically have a parameterless
    /// constructor either, but we would still not want to use this constructor outside of the inheritance chain, yet
    /// the inheriting records does require it to exist.
    /// See discussion here: https://github.com/dotnet/roslyn/issues/8071.
    protected MentionsUserListNavParams(MentionsUserListNavParams original) =>
        AppGuid = original.AppGuid;

    /// <summary>
    /// Initializes a new instance of the <see cref="MentionsUserListNavParams"/>.
    /// This ctor is required to be public for deserialization of the derived type to work.
    /// </summary>
    public MentionsUserListNavParams()
    {
    }
}
