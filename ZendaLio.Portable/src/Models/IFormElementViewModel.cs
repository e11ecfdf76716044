/*
 * View model contract for one form element that exposes its typed model, id and element type and
 * can validate itself, while inheriting rule, expression, comparison and change-notification
 * members; out on TModel lets it stand in for one over a base model type.
 */
using System.ComponentModel;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models
{
    public interface IFormElementViewModel<out TModel>
        : IComparableElement, IExpressionViewModel, IRuleableViewModel, INotifyPropertyChanged
        where TModel : IFormElementModel
    {
        TModel GetModel();
        int FormElementId { get; set; }
        FormElementType Type { get; }
        bool Validate();
    }
}
