/*
 * Error and usage reporting: set the user id, track key-value events and report exceptions.
 */
using System;
using System.Threading.Tasks;

namespace ZendaLio.Portable.Services
{
    public interface IInsightsService
    {
        void SetUserId(string userId);
        void Track(string trackIdentifier, string key, string value);
        /// <summary>
        /// Only Report returns a Task to await; the other members are void.
        /// </summary>
        Task Report(Exception exception);
    }
}
