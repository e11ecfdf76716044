/*
 * Async get and set of string values by key; the removal calls are synchronous.
 */
using System.Threading.Tasks;

namespace ZendaLio.Portable.Services
{
    public interface ISecureStorageService
    {
        Task<string> GetAsync(string key);
        bool Remove(string key);
        void RemoveAll();
        Task SetAsync(string key, string value);
    }
}
