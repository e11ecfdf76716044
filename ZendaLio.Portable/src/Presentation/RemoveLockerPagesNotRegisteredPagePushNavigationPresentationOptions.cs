namespace ZendaLio.Portable.Presentation;

/// <inheritdoc />
public record RemoveLockerPagesNotRegisteredPagePushNavigationPresentationOptions : PushNavigationPresentationOptions;
