namespace ZendaLio.Portable.Extensions
{
    public static class GenericExtensions
    {
        /// <summary>
        /// True only for text that reads "true" in any case; null and anything else give false.
        /// </summary>
        public static bool AsBool(this string value)
        {
            return bool.TryParse(value, out var result) && result;
        }
    }
}
