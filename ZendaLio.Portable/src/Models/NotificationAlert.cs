using System;
using ZendaLio.Portable.Models.Locker;
using ZendaLio.Portable.Models.Notification;
using ZendaLio.Portable.Models.Planner;

namespace ZendaLio.Portable.Models
{
    /// <summary>
    /// Identity is Id plus ReadStatus; equality and hashing ignore every other member.
    /// </summary>
    public sealed class NotificationAlert : IEquatable<NotificationAlert>
    {
        public int Id { get; set; }
        public Guid AppGuid { get; set; }
        public NotificationType Type { get; set; }
        public EventResource EventResource { get; init; }
        public DateTimeOffset CreateDate { get; set; } //should be UTC and accessed as ToLocal
        public bool ReadStatus { get; set; }
        public bool Removed { get; set; }
        public int NotifyUserId { get; set; }
        public int CreatedById { get; set; }
        public UserProfile CreatedBy { get; set; }
        public int? CommentId { get; set; }
        public SocialComment Comment { get; set; }
        public int? FocusCommentId { get; set; }
        public SocialComment FocusComment { get; set; }
        public LockerFile LockerFile { get; set; }//can be null

        public Content Content { get; set; }
        public Content ParentContent { get; set; }//nested comment can be null

        public bool Equals(NotificationAlert alert) //marking as read will change the read status, but all other properties will be the same. Equatable carousels need this for reference checks. 
        {
            // With a null alert the read status is null and never equals a bool, so the result is
            // false.
            var otherReadStatus = alert?.ReadStatus;
            return ReadStatus == otherReadStatus && alert?.Id == Id;
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var viewModel = obj as NotificationAlert;
            if (viewModel == null)
                return false;
            else
                return Equals(viewModel);
        }

        public static bool operator ==(NotificationAlert a, NotificationAlert b)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Same rule as Equals: only Id and ReadStatus count.
            return a.Id == b.Id && a.ReadStatus == b.ReadStatus;
        }

        public static bool operator !=(NotificationAlert a, NotificationAlert b)
        {
            return !(a == b);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = (int)2166136261;

                // Hashes only Id and ReadStatus through an anonymous object, so marking an alert
                // read changes its hash; don't change ReadStatus while the alert is a dictionary
                // or set key.
                hash = (hash * 16777619) ^ (Id != null && ReadStatus != null ? new
                {
                    Id,
                    ReadStatus
                }.GetHashCode() : 0);
                return hash;
            }
        }
    }
}
