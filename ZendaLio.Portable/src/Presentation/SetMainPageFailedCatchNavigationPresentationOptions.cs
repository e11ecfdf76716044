namespace ZendaLio.Portable.Presentation;

/// <inheritdoc />
public record SetMainPageFailedCatchNavigationPresentationOptions : BasePresentationOptions;
