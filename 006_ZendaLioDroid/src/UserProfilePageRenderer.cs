namespace ZendaLio.Droid {
    using Android.Content;

    public class UserProfilePageRenderer : SoftInputPageRenderer {
        public UserProfilePageRenderer( Context context ) : base( context ) {
        }
    }
}
