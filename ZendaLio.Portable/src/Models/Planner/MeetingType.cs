namespace ZendaLio.Portable.Models.Planner
{
    /// <summary>
    /// Online meeting provider, or Address for an in-person location. The trailing notes say which
    /// providers give a usable join link.
    /// </summary>
    public enum MeetingType
    {
        Unknown,
        Teams,      // no direct join link, only shows app
        Zoom,       // OK
        GoogleMeet, // no direct join link
        FaceTime,   // no direct join link
        Skype,      // OK, but uses schemes
        WebEx,      // OK
        GoToMeeting,// OK
        BlueJeans,  // OK
        Slack,
        Jitsi,      // OK
        Discord,    // no direct join link, only shows app
        RingCentral,// forwards to url
        ZohoMeeting,// opens app
        JoinMe,     // OK
        WhereBy,     // OK
        Address
    }
}
