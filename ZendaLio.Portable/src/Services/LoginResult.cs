/*
 * Holds a login outcome: its status, the token response and a nullable lockout time.
 */
using System;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Services
{
    public class LoginResult
    {
        public LoginResultStatus Status { get; set; }
        public TokenResponse Response { get; set; }

        public DateTimeOffset? LockoutTime { get; set; }
    }
}
