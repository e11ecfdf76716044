namespace Com.Elnonix.Iam.Tags
{
    [global::Android.Runtime.Register("com/elnonix/iam/tags/TagGroupUtils", DoNotGenerateAcw = true)]
    public partial class TagGroupUtils : global::Java.Lang.Object
    {
        /// <summary>
        /// Raw JNI class handle for the Java TagGroupUtils type, taken from the shared peer
        /// members.
        /// </summary>
        internal static global::System.IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }
    }
}
