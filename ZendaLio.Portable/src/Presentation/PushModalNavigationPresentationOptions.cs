namespace ZendaLio.Portable.Presentation;

/// <inheritdoc />
public record PushModalNavigationPresentationOptions : BasePresentationOptions;
