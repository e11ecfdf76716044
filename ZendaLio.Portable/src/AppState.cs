/*
 * Mutable holder for a session's token, app Guid, content URL and an optional last-stored time.
 */
using System;

namespace ZendaLio.Portable
{
    public class AppState
    {
        public string Token { get; set; }
        public Guid AppGuid { get; set; }
        public string ContentUrl { get; set; }

        public long? LastStoredTime { get; set; }
    }
}
