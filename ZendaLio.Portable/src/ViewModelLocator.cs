/*
 * Builds view models filled with fixed sample values. Three properties each create one shared
 * instance on first read and return that same instance afterwards. ListContentViewModel is instead
 * a static field, built when the type is initialized. FakeCommand is the command given to the
 * sample error view.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using ZendaLio.Portable.Models;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.ViewModels.Content;

namespace ZendaLio.Portable
{
    public static class ViewModelLocator
    {
        /// <summary>
        /// Each stays null until its property is first read, then holds the instance every later
        /// read returns.
        /// </summary>
        private static ErrorContentViewModel _errorContentViewModel;
        private static UserViewModel _authorViewModel;
        private static ContentLikesViewModel _contentLikesViewModel;

        /// <summary>
        /// Offline error sample: a two-line message joined with Environment.NewLine, plus a retry
        /// command that can never execute.
        /// </summary>
        public static ErrorContentViewModel ErrorContentViewModel
        {
            get
            {
                if (_errorContentViewModel == null)
                {
                    _errorContentViewModel = new ErrorContentViewModel();
                    _errorContentViewModel.ErrorMessage = "This content is not available offline." + System.Environment.NewLine + "Please connect again and retry.";
                    _errorContentViewModel.RetryCommand = new FakeCommand();
                }
                return _errorContentViewModel;
            }
        }

        /// <summary>
        /// A single user sample with display name, job role and picture URL all set.
        /// </summary>
        public static UserViewModel AuthorViewModel
        {
            get
            {
                if (_authorViewModel == null)
                {
                    _authorViewModel = new UserViewModel();
                    _authorViewModel.DisplayName = "Camila Mendes";
                    _authorViewModel.JobRole = "Public Relations Officer";
                    _authorViewModel.ProfilePictureUrl = "https://randomuser.me/api/portraits/women/29.jpg";
                }
                return _authorViewModel;
            }
        }

        /// <summary>
        /// The likes sample is created with all five constructor arguments null and then given nine
        /// users. The entries vary in which fields they fill: four have no JobRole, and one has
        /// neither JobRole nor picture URL. Items with missing fields are therefore part of the
        /// sample.
        /// </summary>
        public static ContentLikesViewModel ContentLikesViewModel
        {
            get
            {
                if (_contentLikesViewModel == null)
                {
                    _contentLikesViewModel = new ContentLikesViewModel(null, null, null, null, null);
                    _contentLikesViewModel.ItemViewModels = new RangeObservableCollection<UserViewModel>()
                    {
                        new UserViewModel()
                        {
                            DisplayName = "Camila Mendes",
                            JobRole = "Public Relations Officer",
                            ProfilePictureUrl = "https://randomuser.me/api/portraits/women/29.jpg"
                        },
                        new UserViewModel()
                        {
                            DisplayName = "Beau Dudley",
                            JobRole = "Warehouse Operative",
                            ProfilePictureUrl = "https://randomuser.me/api/portraits/women/29.jpg"
                        },
                        new UserViewModel()
                        {
                            DisplayName = "Alvin Romero"
                        },
                        new UserViewModel()
                        {
                            DisplayName = "Anastasia Winters",
                            ProfilePictureUrl = "https://randomuser.me/api/portraits/women/29.jpg"
                        },
                        new UserViewModel()
                        {
                            DisplayName = "Blake Ronson",
                            JobRole = "Sales Secretary",
                            ProfilePictureUrl = "https://randomuser.me/api/portraits/women/29.jpg"
                        },
                        new UserViewModel()
                        {
                            DisplayName = "Aaron Anderson",
                            JobRole = "Supply Chain Analyst",
                            ProfilePictureUrl = "https://randomuser.me/api/portraits/women/29.jpg"
                        },
                        new UserViewModel()
                        {
                            DisplayName = "Dominic East",
                            ProfilePictureUrl = "https://randomuser.me/api/portraits/women/29.jpg"
                        },
                        new UserViewModel()
                        {
                            DisplayName = "Arlo Gunnelfson",
                            JobRole = "Operations Specialist",
                            ProfilePictureUrl = "https://randomuser.me/api/portraits/women/29.jpg"
                        },
                        new UserViewModel()
                        {
                            DisplayName = "Brit Marling",
                            ProfilePictureUrl = "https://randomuser.me/api/portraits/women/29.jpg"
                        }
                    };
                    // Assigned after construction, because the constructor received null for every
                    // argument.
                    _contentLikesViewModel.ConnectivityService = new OnlineConnectivityService();
                }
                return _contentLikesViewModel;
            }
        }

        /// <summary>
        /// Unlike the properties above, this is a public mutable field initialized eagerly, so any
        /// caller can replace it. It carries one link whose Rel is "create", along with a post form
        /// URL and a button label.
        /// </summary>
        public static ListContentViewModel ListContentViewModel = new ListContentViewModel("URL", null, null, null, null)
        { 
            Links = new ObservableCollection<LinkResource>() 
            { 
                new LinkResource() 
                { 
                    Rel = "create" 
                } 
            }, 
            PostFormUrl = "https://example.com",
            PostButtonText = "Say Thanks"
        };

        /// <summary>
        /// Command whose CanExecute is always false, so a control bound to it that honours
        /// CanExecute stays disabled.
        /// </summary>
        private class FakeCommand : ICommand
        {
            public event System.EventHandler CanExecuteChanged;

            public bool CanExecute(object parameter)
            {
                return false;
            }

            /// <summary>
            /// Throws NotImplementedException if invoked directly.
            /// </summary>
            public void Execute(object parameter)
            {
                throw new System.NotImplementedException();
            }
        }
    }
}
