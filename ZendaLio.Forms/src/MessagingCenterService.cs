/*
 * Gathers the message names and payload classes exchanged through Xamarin.Forms' MessagingCenter,
 * so senders and subscribers use the same keys.
 */
namespace ZendaLio.Forms
{
    /// <summary>
    /// The messages sent through Xamarin.Forms' MessagingCenter, and their keys.
    /// </summary>
    public static class MessagingCenterService
    {
        public const string EnableMenuSwipeMessage = "EnableMenuSwipe";

        public const string DisableMenuSwipeMessage = "DisableMenuSwipe";

        public const string IsMenuPresentedChangedMessage = "IsMenuPresentedChanged";

        public const string YesOrientationMessage = "YesOrientation";

        public const string NoOrientationMessage = "NoOrientation";

        public class MenuSwipeMessage
        {
        }

        public class OrientationMessage
        {
            /// <summary>
            /// This is an untyped payload; sender and subscriber must agree on the count and order
            /// of its items.
            /// </summary>
            public object[] Args { get; set; }
        }
    }
}
