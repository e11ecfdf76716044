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
        Urgent,
        Standard,
        // Names that the Android code uses for the same channels.
        Low = Silent,
        AudioTrack = Media,
        Playback = Media,
        AbuseReporting = Urgent
    }
}
