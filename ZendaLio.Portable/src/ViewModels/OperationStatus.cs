namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// Indicates the current operation to determine if a view model persists throughout its entire life cycle or resets to its initial state.
    /// </summary>
    public enum OperationStatus
    {
        /// <summary>
        /// None is the default value, before any operation has finished.
        /// </summary>
        None,
        Success,
        Failure
    }
}
