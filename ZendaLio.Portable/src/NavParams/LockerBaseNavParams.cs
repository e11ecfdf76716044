using ZendaLio.Portable.Models.Locker;

namespace ZendaLio.Portable.NavParams;

/// <summary>
/// This abstract class serves as a base class for various types of LockerNavParams and should not be directly
/// instantiated. It contains common properties and constructors shared across different locker scenarios.
/// </summary>
public abstract record LockerBaseNavParams
    : INavParams
{
    /// <summary>
    /// Gets a string that holds the display name of the current user in the locker.
    /// </summary>
    public string UserDisplayName { get; init; }

    /// <summary>
    /// Gets a string that indicates the URI for the profile picture of the current user in the locker.
    /// </summary>
    public string UserProfilePictureUri { get; init; }

    /// <summary>
    /// Gets an enum that represents the various scenarios for passcode: passcode required or passcode creation.
    /// </summary>
    public LockerPasscodeState PasscodeState { get; init; }

    /// <summary>
    /// Gets an id for a deep linked locker file, if applicable.
    /// </summary>
    public int? DeepLinkLockerFileId { get; init; }

    /// <summary>
    /// Gets a value that indicates if the passcode reset is unavailable to user for a period of 24 hours
    /// after 5 failed attempts to reset the passcode.
    /// </summary>
    public bool PasscodeResetUnavailable { get; init; }

    /// <summary>
    /// Gets a value that indicates if the user has requested a passcode reset in this specific session.
    /// </summary>
    public bool HasSentRequest { get; init; }

    /// <summary>
    /// Gets or sets the password item.
    /// </summary>
    public string Password { get; init; }

    /// <summary>
    /// This prevents the user from accessing the protected parameterless constructor except through other constructors:
    /// https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/compiler-messages/cs7036
    /// </summary>
    /// It has to be protected as the record types that inherit from this type don't technically have a parameterless
    /// constructor either, but we would still not want to use this constructor outside of the inheritance chain, yet
    /// the inheriting records does require it to exist.
    /// See discussion here: https://github.com/dotnet/roslyn/issues/8071
    protected LockerBaseNavParams(LockerBaseNavParams original)
    {
        // Because this record declares its own copy constructor, the compiler generates none, so
        // every `with` expression on a derived locker record copies state through here. Each
        // property must be assigned explicitly. A property added to the record but not copied here
        // comes back as its default in every `with` copy.
        UserDisplayName = original.UserDisplayName;
        UserProfilePictureUri = original.UserProfilePictureUri;
        // The copy keeps the original's PasscodeState. The parameterless constructor's GetStarted
        // default is not applied here, because this constructor does not chain to it.
        PasscodeState = original.PasscodeState;
        DeepLinkLockerFileId = original.DeepLinkLockerFileId;
        PasscodeResetUnavailable = original.PasscodeResetUnavailable;
        HasSentRequest = original.HasSentRequest;
        Password = original.Password;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="LockerBaseNavParams"/>.
    /// This ctor is required to be public or protected for deserialization of the derived types to work.
    /// </summary>
    protected LockerBaseNavParams() =>
        PasscodeState = LockerPasscodeState.GetStarted;
}
