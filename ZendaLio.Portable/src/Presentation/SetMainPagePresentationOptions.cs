namespace ZendaLio.Portable.Presentation;

/// <inheritdoc />
public record SetMainPagePresentationOptions : BasePresentationOptions;
