/*
 * Bundles an app Guid, a state string, a deep-link URL and a deep-link comment for navigation.
 */
using System;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.NavParams;

public record AppNavParams : INavParams
{
    public Guid AppGuid { get; init; }
    public string AppState { get; init; }
    public string DeepLinkUrl { get; init; }
    public SocialComment DeepLinkComment { get; init; }
}
