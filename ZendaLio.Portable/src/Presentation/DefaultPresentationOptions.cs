namespace ZendaLio.Portable.Presentation;

/// <inheritdoc />
public record DefaultPresentationOptions : PushNavigationPresentationOptions
{
    /// <inheritdoc />
    public override bool WrapInNavigationContainer { get; init; }

    /// <summary>
    /// Initializes a new instance of the <seealso cref="DefaultPresentationOptions"/> class.
    /// </summary>
    public DefaultPresentationOptions()
    {
        // Object initializers run after this constructor, so a caller can still set this back to
        // false.
        WrapInNavigationContainer = true;
    }
}
