using Xamarin.Forms;

namespace ZendaLio.Forms.ValueConverters
{
    public static class ResourceDictionaryExtensions
    {
        /// <summary>
        /// The resource under key, here or in a merged dictionary, as T; default when there is
        /// none or it is of another type.
        /// </summary>
        public static T Get<T>(this ResourceDictionary resources, string key)
        {
            return resources != null && resources.TryGetValue(key, out var value) && value is T typed ? typed : default;
        }
    }
}
