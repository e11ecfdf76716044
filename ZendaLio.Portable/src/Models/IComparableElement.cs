/*
 * Exposes a read-only sequence of ConditionalExpression values for an element.
 */
using System.Collections.Generic;
using ZendaLio.Portable.Conditional;

namespace ZendaLio.Portable.Models
{
    public interface IComparableElement
    {
        IEnumerable<ConditionalExpression> Expressions { get; }
    }
}
