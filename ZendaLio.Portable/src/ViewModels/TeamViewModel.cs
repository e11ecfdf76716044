using ZendaLio.Portable.Models;
using ZendaLio.Portable.NavParams;
using ZendaLio.Portable.ViewModels.FormElements;

namespace ZendaLio.Portable.ViewModels
{
    /// <summary>
    /// A team as a search result row, the team counterpart of UserViewModel.
    /// </summary>
    public class TeamViewModel : BaseViewModel, ISearchResult,
        IMappable<TeamViewModel, TeamProfile>,
        IBaseViewModel<ContactNavParams<TeamViewModel>>
    {
        private int _id;
        private string _displayName;

        public int Id
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }

        public string DisplayName
        {
            get => _displayName;
            set => SetProperty(ref _displayName, value);
        }

        /// <summary>
        /// A null profile gives a view model with Id 0 and no name.
        /// </summary>
        public static TeamViewModel FromTeamProfile(TeamProfile team) => new TeamViewModel
        {
            Id = team?.Id ?? 0,
            DisplayName = team?.DisplayName
        };

        /// <summary>
        /// Converts the passed view model, not this instance, like UserViewModel.Map.
        /// </summary>
        public TeamProfile Map(TeamViewModel viewModel) => new TeamProfile
        {
            Id = viewModel?.Id ?? 0,
            DisplayName = viewModel?.DisplayName
        };

        public void Init(ContactNavParams<TeamViewModel> navigationParams)
        {
        }
    }
}
