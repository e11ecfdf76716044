using ZendaLio.Portable.NavParams;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// Base for view models that receive typed navigation parameters through Init.
    /// </summary>
    public abstract class BaseViewModel<TNavigationParams> : BaseViewModel, IBaseViewModel<TNavigationParams> where TNavigationParams : class, INavParams
    {
        public abstract void Init(TNavigationParams navigationParams);
    }
}
