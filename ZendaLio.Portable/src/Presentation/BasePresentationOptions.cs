namespace ZendaLio.Portable.Presentation;

/// <inheritdoc />
public abstract record BasePresentationOptions : IPresentationOptions
{
    /// <inheritdoc />
    public virtual bool WrapInNavigationContainer { get; init; }
    /// <inheritdoc />
    public virtual bool DisableAnimation { get; init; }
}
