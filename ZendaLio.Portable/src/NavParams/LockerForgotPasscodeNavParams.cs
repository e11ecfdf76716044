namespace ZendaLio.Portable.NavParams;

/// <summary>
/// This record is used for navigating to the forgot locker passcode page.
/// </summary>
public record LockerForgotPasscodeNavParams
    : INavParams
{
    /// <summary>
    /// Gets a value that indicates if the user has requested a passcode reset in this specific session.
    /// </summary>
    public bool HasSentRequest { get; init; }

    /// <summary>
    /// Gets a value that indicates if the passcode reset is unavailable to user for a period of 24 hours
    /// after 5 failed attempts to reset the passcode.
    /// </summary>
    public bool PasscodeResetUnavailable { get; init; }

    /// <summary>
    /// This prevents the user from accessing the protected parameterless constructor except through other constructors:
    /// https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/compiler-messages/cs7036.
    /// </summary>
    /// It has to be protected as the record types that inherit from this type don't technically have a parameterless
    /// constructor either, but we would still not want to use this constructor outside of the inheritance chain, yet
    /// the inheriting records does require it to exist.
    /// See discussion here: https://github.com/dotnet/roslyn/issues/8071.
    protected LockerForgotPasscodeNavParams(LockerForgotPasscodeNavParams original)
    {
        // This record does not derive from LockerBaseNavParams, so these two flags are declared
        // and copied separately. Any property added here must also be assigned in this copy
        // constructor, or `with` copies lose it.
        HasSentRequest = original.HasSentRequest;
        PasscodeResetUnavailable = original.PasscodeResetUnavailable;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="LockerForgotPasscodeNavParams"/>.
    /// This ctor is required to be public for deserialization of the derived type to work.
    /// </summary>
    public LockerForgotPasscodeNavParams()
    {
    }
}
