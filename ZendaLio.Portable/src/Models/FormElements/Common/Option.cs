/*
 * One selectable choice: a display label and an optional integer value.
 */
namespace ZendaLio.Portable.Models.FormElements.Common
{
    public class Option
    {
        public int? Value { get; set; }
        public string Label { get; set; }
    }
}
