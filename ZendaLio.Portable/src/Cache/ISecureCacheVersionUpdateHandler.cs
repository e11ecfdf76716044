using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Akavache;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.Cache
{
    /// <summary>
    /// Called when lorbedor may have changed version, so secure cache data can be dealt with.
    /// </summary>
    public interface ISecureCacheVersionUpdateHandler
    {
        Task HandlePossibleVersionUpdate();
    }
}
