/*
 * Checks for an app update and prompts the user when one is available.
 */
using System.Threading.Tasks;

namespace ZendaLio.Portable.Services
{
    public interface IBinaryUpdateCheckService
    {
        Task CheckForUpdateAndPromptIfAvailable();
    }
}
