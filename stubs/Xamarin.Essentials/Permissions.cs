// Stand-in for Xamarin.Essentials (not the real package): the permissions that the app names.
namespace Xamarin.Essentials
{
    public static class Permissions
    {
        public class Camera
        {
        }

        public class ContactsWrite
        {
        }

        public class Photos
        {
        }

        public class StorageRead
        {
        }
    }
}
