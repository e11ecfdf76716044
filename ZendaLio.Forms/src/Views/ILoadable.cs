namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// A view that reports once its content has loaded.
    /// </summary>
    public interface ILoadable
    {
        bool Loaded { get; }

        void SetLoaded();
    }
}
