// Stand-in for ElnoNix.NETStandard (not the real package): the push service's client. There is
// no push service here; it keeps the device's tags and the notification switch in memory, and
// tells each registration (Registered) for the host to print.
using System;
using System.Collections.Generic;

namespace ElnoNix.NETStandard
{
    public class Airship
    {
        public static Airship Instance { get; } = new Airship();

        readonly HashSet<string> _tags = new HashSet<string>();
        bool _userNotificationsEnabled;

        /// <summary>
        /// Raised with a line that tells what the device registered, such as "notifications on".
        /// </summary>
        public event EventHandler<string> Registered;

        public bool UserNotificationsEnabled
        {
            get => _userNotificationsEnabled;
            set
            {
                _userNotificationsEnabled = value;
                Registered?.Invoke(this, "notifications " + (value ? "on" : "off"));
            }
        }

        public IReadOnlyCollection<string> Tags => _tags;

        public TagEditor EditDeviceTags() => new TagEditor(this);

        /// <summary>
        /// Collects changes to the device's tags; Apply makes them, in the order given.
        /// </summary>
        public class TagEditor
        {
            readonly Airship _airship;
            bool _clear;
            readonly List<string> _added = new List<string>();

            internal TagEditor(Airship airship)
            {
                _airship = airship;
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
                    _airship._tags.Clear();
                _airship._tags.UnionWith(_added);
                _airship.Registered?.Invoke(_airship, "tags " + string.Join(", ", _airship._tags));
            }
        }
    }
}
