/*
 * Immutable navigation payload for a content preview: its init-only properties can only be set in
 * an object initializer. Because it is a sealed record, two instances compare equal when all six
 * property values are equal.
 */
using System.Diagnostics.CodeAnalysis;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams;

[SuppressMessage("ReSharper", "InconsistentNaming")]
public sealed record ContentPreviewItemsNavParams : INavParams
{
    public ContentType ItemContentType
    {
        get;
        init;
    }

    public string ContentPreviewContentUrl
    {
        get;
        init;
    }

    public Content Content
    {
        get;
        init;
    }

    public IChangeableAsyncCommand NavigateToContentCommand
    {
        get;
        init;
    }

    public bool IsImageHero
    {
        get;
        init;
    }

    public DisplayDateType DisplayDateType
    {
        get;
        init;
    }
}
