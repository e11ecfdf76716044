/*
 * Holds a ToolkitUrl that is read with Get and replaced with Set.
 */
namespace ZendaLio.Portable
{
    public interface IToolkitUrlResolver
    {
        ToolkitUrl Get();
        void Set(ToolkitUrl toolkitUrl);
    }
}
