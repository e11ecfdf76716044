namespace ZendaLio.Portable.Presentation;

/// <inheritdoc />
public record RemoveLockerPagesPushPopupNavigationPresentationOptions : PushPopupNavigationPresentationOptions;
