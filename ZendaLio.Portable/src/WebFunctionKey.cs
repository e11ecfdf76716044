namespace ZendaLio.Portable
{
    /// <summary>
    /// Function names that web content can signal to lorbedor.
    /// </summary>
    public enum WebFunctionKey
    {
        None,
        Unknown,
        Loaded,
        HeightChanged,
        Home,
        Ok,
        Normal,
        Close,
        CloseAll
    }
}
