/*
 * Keyboard height changes are published on a Subject, with Subscribe and Unsubscribe to start and
 * stop listening.
 */
using System.Reactive.Subjects;

namespace ZendaLio.Portable.Services
{
    public interface IKeyboardInteractionService
    {
        Subject<float> KeyboardHeightChanged { get; }
        void Subscribe();
        void Unsubscribe();
    }
}
