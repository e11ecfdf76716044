using ZendaLio.Portable.Models.Widgets;
using ZendaLio.Portable.ViewModels;

namespace ZendaLio.Portable
{
    /// <summary>
    /// Common base for content widgets. WidgetType is virtual so a subclass can override it.
    /// </summary>
    public abstract class WidgetViewModel : BaseViewModel
    {
        /// <summary>Gets or sets the type of the widget.</summary>
        /// <value>The type of the widget.</value>
        public virtual WidgetType WidgetType { get; set; }

        /// <summary>Gets or sets the index.</summary>
        /// <value>The index.</value>
        public int Index { get; set; }
    }
}
