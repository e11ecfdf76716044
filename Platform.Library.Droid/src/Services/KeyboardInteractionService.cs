/*
 * Starts and stops keyboard height tracking by creating or removing a GlobalLayoutListener and
 * exposing that listener's own subject as KeyboardHeightChanged.
 */
using ZendaLio.Portable;
using ZendaLio.Portable.Services;
using System.Reactive.Subjects;


namespace Platform.Library.Droid.Services
{
    public sealed class KeyboardInteractionService : IKeyboardInteractionService
    {
        private GlobalLayoutListener _globalLayoutListener;

        public void Subscribe()
        {
            // Each call registers a new listener; KeyboardHeightChanged stays null until this
            // runs.
            _globalLayoutListener = new GlobalLayoutListener();
            KeyboardHeightChanged = _globalLayoutListener.KeyboardHeightChanged;
        }

        public void Unsubscribe()
        {
            _globalLayoutListener?.Remove();
            _globalLayoutListener = null;

            if (KeyboardHeightChanged?.HasObservers ?? false)
            {
                KeyboardHeightChanged = null;
            }
        }

        public Subject<float> KeyboardHeightChanged { get; private set; }
    }
}
