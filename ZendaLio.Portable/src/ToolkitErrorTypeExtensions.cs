/*
 * Reads metadata attached to ToolkitErrorType members by reflection. ToDescription returns the
 * first DescriptionAttribute text and ToKeyName the first KeyNameAttribute name. Each falls back
 * to an empty string when the member has no such attribute.
 */
using System.ComponentModel;

namespace ZendaLio.Portable
{
    public static class ToolkitErrorTypeExtensions
    {
        public static string ToDescription(this ToolkitErrorType value)
        {
            // The value must be a named member, because GetField looks the field up by the text of
            // ToString. An undefined value formats as a number, so GetField returns null.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])value
                .GetType()
                .GetField(value.ToString())
                .GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length == 0 ? string.Empty : attributes[0].Description;
        }

        public static string ToKeyName(this ToolkitErrorType value)
        {
            KeyNameAttribute[] attributes = (KeyNameAttribute[])value
                .GetType()
                .GetField(value.ToString())
                .GetCustomAttributes(typeof(KeyNameAttribute), false);
            return attributes.Length == 0 ? string.Empty : attributes[0].Name;
        }
    }
}
