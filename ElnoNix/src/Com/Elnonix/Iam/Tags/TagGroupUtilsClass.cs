/*
 * Exposes the Java class handle for TagGroupUtils, taken from its shared member table.
 */
namespace Com.Elnonix.Iam.Tags
{
    public partial class TagGroupUtils : global::Java.Lang.Object
    {
        internal static global::System.IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }
    }
}
