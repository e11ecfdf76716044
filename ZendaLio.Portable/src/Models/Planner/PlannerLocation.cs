/*
 * A named location; Name is nullable but still required for validation.
 */
using System.ComponentModel.DataAnnotations;

namespace ZendaLio.Portable.Models.Planner
{
    public record PlannerLocation
    {
        [Required]
        public string? Name { get; set; }
    }
}
