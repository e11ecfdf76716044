namespace ZendaLio.Portable.Device.Droid
{
    /// <summary>
    /// Unknown is the default (0) value, used when no channel was chosen.
    /// </summary>
    public enum NotificationChannelType
    {
        Unknown,
        Silent,
        Media,
        Urgent
    }
}
