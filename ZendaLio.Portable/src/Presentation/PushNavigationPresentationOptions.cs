namespace ZendaLio.Portable.Presentation;

/// <inheritdoc />
public record PushNavigationPresentationOptions : BasePresentationOptions;
