namespace ZendaLio.Portable.Presentation;

/// <inheritdoc />
public record PushModalPopAllOtherModalNavigationPresentationOptions : PushModalNavigationPresentationOptions;
