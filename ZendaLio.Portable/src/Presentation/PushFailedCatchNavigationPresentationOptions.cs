namespace ZendaLio.Portable.Presentation;

/// <inheritdoc />
public record PushFailedCatchNavigationPresentationOptions : PushNavigationPresentationOptions;
