/*
 * Pairs a string-valued GetExpressionValue with an EventArgs-typed change event.
 */
using System;

namespace ZendaLio.Portable.Models
{
    public interface IExpressionViewModel
    {
        event EventHandler<EventArgs> SelectedOptionChanged;

        string GetExpressionValue();
    }
}
