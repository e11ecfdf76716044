/*
 * Kinds of input a form element can be; implicit numbering follows declaration order.
 */
namespace ZendaLio.Portable.Models.FormElements.Common
{
    public enum FormElementType
    {
        Textarea,
        TextEntry,
        Dropdown,
        SingleOption,
        Files,
        Photos,
        Videos,
        Checkbox,
        OrgUserSearch,
        OrgTeamSearch
    }
}
