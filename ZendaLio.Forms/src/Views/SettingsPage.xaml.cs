/*
 * Builds the settings table rows from a SettingsViewModel once the binding context is set, then
 * keeps those rows in step with the view model's property changes. OnBindingContextChanged
 * subscribes to PropertyChanged and creates the change-password, recovery and clear-cache cells.
 * It adds the first two only when their Show flags are true. The cells are kept in fields so the
 * handler can later insert, remove or update the same instances. The handler also shows or hides a
 * loading popup as IsBusy changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ZendaLio.Forms.Views.ViewCells;
using Rg.Plugins.Popup.Extensions;
using ZendaLio.Portable.Localisation;
using ZendaLio.Portable.ViewModels;
using ZendaLio.Portable.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZendaLio.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : BaseContentPage, IHasTitleBarColour
    {
        /// <summary>
        /// Kept so ViewModel_PropertyChanged can add, remove or update the same cell objects that
        /// OnBindingContextChanged created.
        /// </summary>
        SettingsViewCell _changePasswordCell;
        SettingsViewCell _clearCacheCell;
        SettingsViewCell _setPasswordRecoveryCell;

        ILocalisationService _localisationService;

        SettingsViewModel ViewModel => BindingContext as SettingsViewModel;

        /// <summary>
        /// Passes through the main page's colour when that page implements IHasTitleBarColour, and
        /// yields null otherwise.
        /// </summary>
        public string TitleBarColor => (Application.Current?.MainPage as IHasTitleBarColour)?.TitleBarColor;

        public SettingsPage(ILocalisationService localisationService)
        {
            _localisationService = localisationService;
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // With no SettingsViewModel there are no commands to bind, so no rows are built.
            if (ViewModel == null)
            {
                return;
            }

            ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            // Always built, even when hidden, so a later ShowChangePassword change can add this
            // same instance.
            _changePasswordCell = new SettingsViewCell
            {
                Text = "Change Password",
                IconSource = "settingslock.png",
                StyleId = "disclosure",
                Command = ViewModel.NavigateToChangePasswordCommand
            };

            if (Device.RuntimePlatform == Device.Android)
            {
                // On Android the height is set to -1, the Cell default; other platforms get a
                // fixed 69.
                _changePasswordCell.Height = -1;
            }
            else
            {
                _changePasswordCell.Height = 69;
            }

            if (ViewModel.ShowChangePassword)
            {
                SettingsTableSection.Add(_changePasswordCell);
            }


            _setPasswordRecoveryCell = new SettingsViewCell
            {
                Text = _localisationService.Get(ZendaLio.Portable.Localisation.Onboarding.ResetPassword),
                Command = ViewModel.NavigateToSetRecoveryCommand,
                StyleId = "disclosure",
                IconSource = "settingsrecoverymethod"
            };

            if (Device.RuntimePlatform == Device.Android)
            {
                _setPasswordRecoveryCell.Height = -1;
            }
            else
            {
                _setPasswordRecoveryCell.Height = 69;
            }

            // Unlike the password cell, this row can also be removed later when ShowRecovery turns
            // false.
            if (ViewModel.ShowRecovery)
            {
                SettingsTableSection.Add(_setPasswordRecoveryCell);
            }


            _clearCacheCell = new SettingsViewCell
            {
                Text = "Clear Cache",
                Detail = ViewModel.ClearCacheDescription,
                Command = ViewModel.ClearCacheCommand,
                AppearingCommand = ViewModel.LoadCacheSizeCommand,
                IconSource = "settingsbin.png"
            };

            if (Device.RuntimePlatform == Device.Android)
            {
                _clearCacheCell.Height = -1;
            }
            else
            {
                // This row is 95 tall rather than 69 because it also carries a Detail line.
                _clearCacheCell.Height = 95;
            }

            // The clear-cache row is always present. It is added after any rows shown at build
            // time.
            SettingsTableSection.Add(_clearCacheCell);
        }


        protected override void OnAppearing()
        {
            // Runs the view model's appearing logic before the base call. It expects a
            // SettingsViewModel to be bound by this point.
            ViewModel.AppearingCommand.Execute(null);

            base.OnAppearing();
        }



        /// <summary>
        /// An IsBusy change to true pushes a fresh LoadingOverlayPage without animation. A change
        /// to false pops the top popup.
        /// </summary>
        async void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.IsBusy))
            {
                var loadingPage = new LoadingOverlayPage();

                if (ViewModel.IsBusy)
                {
                    await Navigation.PushPopupAsync(loadingPage, false);
                }
                else
                {
                    await Navigation.PopPopupAsync(false);
                }
            }

            // Row changes are marshalled to the main thread, as PropertyChanged may be raised from
            // another thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (e.PropertyName == nameof(ViewModel.ClearCacheDescription))
                {
                    _clearCacheCell.Detail = ViewModel.ClearCacheDescription;
                }

                // The password row comes first, as when it is shown from the start.
                if (e.PropertyName == nameof(ViewModel.ShowChangePassword) && ViewModel.ShowChangePassword && !SettingsTableSection.Contains(_changePasswordCell))
                {
                    SettingsTableSection.Insert(0, _changePasswordCell);
                }

                if (e.PropertyName == nameof(ViewModel.ShowRecovery))
                {
                    if (ViewModel.ShowRecovery && !SettingsTableSection.Contains(_setPasswordRecoveryCell))
                    {
                        // Add appends at the end. If recovery is shown only later, the order
                        // becomes change password, clear cache, recovery rather than the
                        // build-time order.
                        SettingsTableSection.Add(_setPasswordRecoveryCell);
                    }

                    if (!ViewModel.ShowRecovery && SettingsTableSection.Contains(_setPasswordRecoveryCell))
                    {
                        SettingsTableSection.Remove(_setPasswordRecoveryCell);
                    }

                    // Refreshes the cache detail whenever ShowRecovery changes.
                    _clearCacheCell.Detail = ViewModel.ClearCacheDescription;
                }
            });

        }
    }
}
