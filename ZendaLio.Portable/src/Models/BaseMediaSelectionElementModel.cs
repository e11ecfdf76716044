/*
 * Abstract base for form elements that carry a list of files or images; subclasses supply the
 * element type and the list.
 */
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models;

public abstract class BaseMediaSelectionElementModel : IFormElementModel
{
    public int Id { get; set; }
    public abstract FormElementType Type { get; set; }
    public abstract IList<BaseFileImageModel> Files { get; set; }
}
