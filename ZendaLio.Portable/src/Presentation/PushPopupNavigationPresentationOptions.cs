namespace ZendaLio.Portable.Presentation;

/// <inheritdoc />
public record PushPopupNavigationPresentationOptions : BasePresentationOptions;
