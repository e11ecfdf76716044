/*
 * Request body for a password change, holding the current password, the new password with its
 * confirmation, and a package name.
 */
namespace ZendaLio.Portable.Models;

public record ChangePasswordRequest
{
    public string CurrentPassword { get; set; }
    public string NewPassword { get; set; }
    public string ConfirmNewPassword { get; set; }
    public string PackageName { get; set; }
}
