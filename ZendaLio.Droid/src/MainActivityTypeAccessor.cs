using System;

using Platform.Library.Droid;

namespace ZendaLio.Droid {
    /// <summary>
    /// Lets shared library code start lorbedor's main activity without referencing the concrete
    /// type.
    /// </summary>
    public class MainActivityTypeAccessor : IMainActivityTypeAccessor {
        public Type MainActivityType => typeof( MainActivity );
    }
}
