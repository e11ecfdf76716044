/*
 * Declares the locker calls on top of the shared file API. They cover token refresh, file search
 * with a separate count, filter options, marking a file read, and fetching one file by its integer
 * ID.
 */
using System;
using System.Threading.Tasks;
using ZendaLio.Portable.Models.Locker;

namespace ZendaLio.Portable.Services.ApiServices
{

    public interface ILockerApiService : IFileApiService
    {
        ToolkitUrl ToolkitUrl { get; set; }
        Task<ToolkitResult<LockerTokenResponse>> GetLockerTokenWithRefreshToken();

        /// <summary>
        /// Search results come back as an IObservable stream. The count for the same request type
        /// comes back as a single Task.
        /// </summary>
        IObservable<LockerFileSearchResponse> LockerFileSearch(LockerFileSearchRequest request);

        Task<ToolkitResult<LockerFileSearchCountResponse>> LockerFileCountSearch(LockerFileSearchRequest request);

        Task<ToolkitResult<LockerFileSearchFilterOptionsResponse>> GetLockerFilterOptions();

        Task<bool> MarkLockerFileAsRead(MarkLockerFileReadRequest request);

        Task<ToolkitResult<LockerFile>> GetLockerFile(int fileId);
    }
}
