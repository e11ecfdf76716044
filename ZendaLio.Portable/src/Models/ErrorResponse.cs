/*
 * An error code paired with a message.
 */
namespace ZendaLio.Portable.Models;

public class ErrorResponse
{
    public ToolkitErrorType ErrorCode { get; set; }

    public string Message { get; set; }
}
