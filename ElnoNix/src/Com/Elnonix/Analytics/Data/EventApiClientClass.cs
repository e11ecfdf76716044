/*
 * Gives access to the Java class handle held by the shared member table.
 */
namespace Com.Elnonix.Analytics.Data
{
    public partial class EventApiClient : global::Java.Lang.Object
    {
        internal static unsafe global::System.IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }
    }
}
