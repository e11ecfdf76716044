/*
 * Tracks a lockout end time in the persisted cache under LockoutCacheKey and turns it into an
 * error message while it lasts. RegisterLockout stores the time. HandleSavedLockout rereads it:
 * once the time is past, it clears the lockout and the cache entry; otherwise it sets the
 * remaining milliseconds, a remaining-time text and LockedOut, which rebuilds ErrorText, and then
 * checks again after one second. LockoutCacheKey must be set before either call, as both use it as
 * the cache key.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Commands;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Services;

namespace ZendaLio.Portable.ViewModels
{
    public abstract class LockoutViewModel : ChangeWorkspaceViewModel, IErrorText
    {
        private readonly ILocalisationService _localisationService;
        private CancellationTokenSource _lockoutTaskCancelationSource;
        private int _lockoutMillisecondsRemaining;
        private string _errorText;
        private bool _lockedOut;

        public LockoutViewModel(ICacheContext cacheContext, ITabApiService apiService, IDeviceThemeService deviceThemeService, IAppConfigurationService appConfigurationService, ILocalisationService localisationService, IWorkspaceNameResolver workspaceNameResolver) : base(apiService, cacheContext, deviceThemeService, appConfigurationService, workspaceNameResolver)
        {
            _cacheContext = cacheContext;
            _localisationService = localisationService;
        }

        public string LockoutCacheKey { get; set; }

        public int LockoutMillisecondsRemaining
        {
            get => _lockoutMillisecondsRemaining;
            private set
            {
                SetProperty(ref _lockoutMillisecondsRemaining, value);
                OnPropertyChanged(nameof(ErrorText));
            }
        }

        public bool LockedOut
        {
            get => _lockedOut;
            private set
            {
                SetProperty(ref _lockedOut, value);
                // ErrorText is built only while milliseconds remain, so
                // LockoutMillisecondsRemaining must be set before LockedOut; at zero the message
                // becomes null.
                ErrorText = LockoutMillisecondsRemaining > 0 ? _localisationService.Get(Localisation.Onboarding.LockedOut, LockoutTimeRemainingString) : null;
            }
        }       

        public string ErrorText
        {
            get => _errorText;
            set => SetProperty(ref _errorText, value);
        }

        public string LockoutTimeRemainingString { get; private set; }


        public Task RegisterLockout(DateTimeOffset lockoutTime)
        {
            _cacheContext.PersistedCache.Set(LockoutCacheKey, lockoutTime.UtcDateTime);
            return HandleSavedLockout();
        }

        public Task HandleSavedLockout()
        {
            CancelLockoutTask();

            DateTimeOffset? lockoutEnd;
            try
            {
                // A missing entry reads as DateTime.MinValue, which is before now, so it clears
                // the lockout.
                lockoutEnd = _cacheContext.PersistedCache.Get(LockoutCacheKey, (DateTime?)DateTime.MinValue);
            }
            catch
            {
                // Any failure while reading the cache is treated as an expired lockout.
                lockoutEnd = DateTimeOffset.MinValue;
            }
            var currentDate = DateTimeOffset.UtcNow;

            if (lockoutEnd < currentDate)
            {
                LockoutMillisecondsRemaining = 0;
                LockedOut = false;
                _cacheContext.PersistedCache.Remove(LockoutCacheKey);
                return Task.CompletedTask;
            }

            // Example: an end two minutes ahead gives about 120000 milliseconds, and the text is
            // built from the end time and the local current time.
            LockoutMillisecondsRemaining = (int)(lockoutEnd.Value - DateTimeOffset.UtcNow).TotalMilliseconds;
            LockoutTimeRemainingString = lockoutEnd.Value.ToRemainingTimeFromNow(DateTimeOffset.Now);
            LockedOut = true;

            _lockoutTaskCancelationSource = new CancellationTokenSource();
            // The continuation returns at once when the delay is cancelled, and this method's task
            // completes before the next check finishes.
            return Task.Delay(1000, _lockoutTaskCancelationSource.Token).ContinueWith(async (t) =>
            {
                if (t.IsCanceled) return;
                await HandleSavedLockout();
            });
        }

        private void CancelLockoutTask()
        {
            _lockoutTaskCancelationSource?.Cancel();
            _lockoutTaskCancelationSource = null;
            // Setting LockedOut to false here rebuilds ErrorText from the previous remaining
            // milliseconds and text, before HandleSavedLockout replaces them.
            LockedOut = false;
        }
    }
}
