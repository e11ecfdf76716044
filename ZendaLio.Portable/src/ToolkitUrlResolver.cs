/*
 * Stores one ToolkitUrl in memory. Get returns whatever Set last stored, or null before any Set.
 */
namespace ZendaLio.Portable
{
    public class ToolkitUrlResolver : IToolkitUrlResolver
    {
        private ToolkitUrl _toolkitUrl;

        public ToolkitUrl Get()
        {
            return _toolkitUrl;
        }

        public void Set(ToolkitUrl toolkitUrl)
        {
            _toolkitUrl = toolkitUrl;
        }
    }
}
