/*
 * Declares a settable integer Id and FormElementType for each form element.
 */
using System;
using ZendaLio.Portable.Models.FormElements.Common;

namespace ZendaLio.Portable.Models
{
    public interface IFormElementModel
    {
        int Id { get; set; }

        FormElementType Type { get; set; }
    }
}
