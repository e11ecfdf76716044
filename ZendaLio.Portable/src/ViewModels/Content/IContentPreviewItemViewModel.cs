/*
 * Declares what a content preview item gives its view: video or image media with a read-only
 * authenticated video source and image URL, a title and date, playing, live and cleaned-up flags,
 * and a navigate command.
 */
using System;
using Flurl;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.ViewModels.Content
{
    public interface IContentPreviewItemViewModel
    {
        Url AuthenticatedVideoSource { get; }
        Video Video { get; set; }
        Image Image { get; set; }
        string ImageUrl { get; }
        bool IsCleanedUp { get; set; }
        bool IsPlaying { get; set; }
        bool IsLive { get; set; }
        string Title { get; set; }
        IChangeableAsyncCommand NavigateToContentCommand { get; set; }
        DateTimeOffset? FriendlyDate { get; set; }
    }
}
