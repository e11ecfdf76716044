/*
 * Declares three plain classes with no behaviour of their own: an empty page view model, a holder
 * for the comment being edited and its parent comment, and a pairing of a comment view model with
 * an action.
 */
using System;

using Newtonsoft.Json;
using ZendaLio.ApiClients;
using ZendaLio.ApiClients.XenForo.Models;
using ZendaLio.Helpers;
using ZendaLio.Models;
using ZendaLio.Portable.Helpers;
using ZendaLio.Services;
using ZendaLio.Shared;


using Akavache;


namespace ZendaLio.Portable.ViewModels.Social
{
    public class CommentsPageViewModel
    {
        public CommentsPageViewModel ()
        {
        }
    }

    public class ComposerComments
    {
        public SocialCommentViewModel EditingComment { get; set; }
        public SocialCommentViewModel ParentComment { get; set; }

        public ComposerComments ()
        {
        }
    }

    public class SocialCommentAction
    {
        public SocialCommentViewModel CommentViewModel { get; set; }
        /// <summary>
        /// Free-form string; nothing here limits its values.
        /// </summary>
        public string Action { get; set; }

        public SocialCommentAction ()
        {
        }
    }
}
