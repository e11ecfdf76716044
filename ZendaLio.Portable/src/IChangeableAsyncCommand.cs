using ZendaLio.Portable.Commands;

namespace ZendaLio.Portable
{
    /// <summary>
    /// An awaitable command whose CanExecuteChanged can be raised by its owner.
    /// </summary>
    public interface IChangeableAsyncCommand : IAsyncCommand, IChangeableCommand
    {
    }
}
