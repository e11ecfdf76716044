namespace ZendaLio.Portable.Presentation;

/// <inheritdoc />
public record RemoveLockerPagesNotLockerPagePushNavigationPresentationOptions : PushNavigationPresentationOptions;
