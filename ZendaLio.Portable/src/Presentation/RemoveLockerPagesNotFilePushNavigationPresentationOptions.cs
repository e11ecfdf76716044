namespace ZendaLio.Portable.Presentation;

/// <inheritdoc />
public record RemoveLockerPagesNotFilePushNavigationPresentationOptions : PushNavigationPresentationOptions;
