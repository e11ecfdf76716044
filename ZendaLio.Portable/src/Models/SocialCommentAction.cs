/*
 * Pairs a comment view model with an action string describing what was done to it.
 */
using System;
using ZendaLio.Portable.ViewModels.Social;

namespace ZendaLio.Portable.Models
{
    public class SocialCommentAction
    {
        public SocialCommentViewModel CommentViewModel { get; set; }
        public string Action { get; set; }
    }
}
