/*
 * Models a team search result, identified by its id and display name.
 */
using System.Collections.Generic;
using ZendaLio.Portable.ViewModels.FormElements;

namespace ZendaLio.Portable.Models
{
    public class TeamProfile : ISearchResult
    {
        public int Id { get; set; }
        public string DisplayName { get; set; }

        public override bool Equals(object obj) =>
            obj is TeamProfile team &&
                   DisplayName == team.DisplayName &&
                   Id == team.Id;

        /// <summary>
        /// Hashes only DisplayName, so two teams with the same name but different ids hash alike
        /// while Equals still tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 1648374498;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DisplayName);
            return hashCode;
        }
    }
}
