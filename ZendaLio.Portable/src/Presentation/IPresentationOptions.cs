namespace ZendaLio.Portable.Presentation
{
    // This is a marker interface used to differentiate concrete types that
    // define presentation options for types that are
    // not IBaseViewModelWithAppGuid and IBaseViewModel
    public interface IPresentationOptions
    {
        /// <summary>
        /// When true, the target is shown inside a navigation container; both flags are set only at
        /// construction.
        /// </summary>
        bool WrapInNavigationContainer { get; init; }
        bool DisableAnimation { get; init; }
    }
}
