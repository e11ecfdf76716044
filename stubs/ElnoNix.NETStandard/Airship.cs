// Stand-in for ElnoNix.NETStandard (not the real package): the push service's client. There is
// no push service here; it keeps the device's tags and the notification switch in memory.
using System.Collections.Generic;

namespace ElnoNix.NETStandard
{
    public class Airship
    {
        public static Airship Instance { get; } = new Airship();

        readonly HashSet<string> _tags = new HashSet<string>();

        public bool UserNotificationsEnabled { get; set; }

        public IReadOnlyCollection<string> Tags => _tags;

        public TagEditor EditDeviceTags() => new TagEditor(_tags);

        /// <summary>
        /// Collects changes to the device's tags; Apply makes them, in the order given.
        /// </summary>
        public class TagEditor
        {
            readonly HashSet<string> _tags;
            bool _clear;
            readonly List<string> _added = new List<string>();

            internal TagEditor(HashSet<string> tags)
            {
                _tags = tags;
            }

            public TagEditor Clear()
            {
                _clear = true;
                _added.Clear();
                return this;
            }

            public TagEditor AddTags(IEnumerable<string> tags)
            {
                _added.AddRange(tags);
                return this;
            }

            public void Apply()
            {
                if (_clear)
                    _tags.Clear();
                _tags.UnionWith(_added);
            }
        }
    }
}
