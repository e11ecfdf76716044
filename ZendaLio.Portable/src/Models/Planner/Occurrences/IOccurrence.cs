/*
 * Contract for a planner occurrence with start, end and kind, which builds its own view model
 * through the factory it is given.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using ZendaLio.Portable.Factories;
using ZendaLio.Portable.Serialization;
using ZendaLio.Portable.ViewModels.Planner.Occurrences;

namespace ZendaLio.Portable.Models.Planner.Occurrences
{
    /// <summary>
    /// Json.NET cannot construct an interface, so deserializing to IOccurrence goes through the
    /// converter named here.
    /// </summary>
    [JsonConverter(typeof(OccurrenceResourceCreationConverter))]
    public interface IOccurrence
    {        
        [Required]
        DateTimeOffset Start { get; }
        [Required]
        DateTimeOffset End { get; }
        [Required]
        OccurrenceType OccurrenceType { get; }
        IOccurrenceViewModel GetViewModel(IViewModelFactory viewModelFactory);
    }
}
