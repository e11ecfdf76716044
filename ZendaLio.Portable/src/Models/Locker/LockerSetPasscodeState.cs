/*
 * Passcode-setting states; Unknown is -1, so a default value is CanSet, not Unknown.
 */
namespace ZendaLio.Portable.Models.Locker
{
    public enum LockerSetPasscodeState
    {
        CanSet = 0,
        CanRequestReset = 1,
        NotAllowed = 2,
        NewPasscodeNotAllowed = 3,
        Unknown = -1,
    }
}
