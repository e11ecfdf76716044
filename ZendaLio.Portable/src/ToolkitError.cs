/*
 * An error value holding a type, a message and a key. Each constructor takes the key from the
 * type, and the message falls back to the type's description when it is missing or null.
 */
namespace ZendaLio.Portable
{
    public class ToolkitError
    {
        public ToolkitError(string message, ToolkitErrorType type)
        {
            Type = type;
            Message = message ?? ToolkitErrorTypeExtensions.ToDescription(type);
            Key = ToolkitErrorTypeExtensions.ToKeyName(type);
        }

        public ToolkitError(ToolkitErrorType type)
        {
            Type = type;
            Message = ToolkitErrorTypeExtensions.ToDescription(type);
            Key = ToolkitErrorTypeExtensions.ToKeyName(type);
        }

        public ToolkitError(string message)
        {
            // A message-only error gets the Unspecified type, so its key is Unspecified's key
            // name.
            Type = ToolkitErrorType.Unspecified;
            Message = (message ?? ToolkitErrorTypeExtensions.ToDescription(Type));
            Key = ToolkitErrorTypeExtensions.ToKeyName(Type);
        }

        public ToolkitErrorType Type { get; set; }
        public string Message { get; set; }
        public string Key { get; set; }
    }
}
