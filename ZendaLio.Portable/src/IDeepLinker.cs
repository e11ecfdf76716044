using System.Threading.Tasks;
namespace ZendaLio.Portable
{
    /// <summary>
    /// Opens lorbedor location described by a toolkit URL.
    /// </summary>
    public interface IDeepLinker
    {
        Task Link(ToolkitUrl toolkitUrl);
    }
}
