/*
 * Keeps a lockout end time in the persisted cache under a key given by the subclass and checks it
 * once a second until it passes. RegisterLockout stores the time and starts the check.
 * HandleSavedLockout reads the cache; once the time is past, it clears the state and the cache
 * entry, and otherwise it sets the end time, raises LockedOutChanged with true and schedules
 * itself again. Each check first cancels any pending delay, so a new check ends an earlier wait.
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
    public abstract class LockoutBaseViewModel : BaseViewModel
    {
        public event EventHandler<bool> LockedOutChanged;

        private readonly ICacheContext _cacheContext;
        private CancellationTokenSource _lockoutTaskCancelationSource;
        private DateTimeOffset? _lockedOutReleaseDateTime;
        private string _lockoutCacheKey;

        public LockoutBaseViewModel(ICacheContext cacheContext, string cacheKey)
        {
            _cacheContext = cacheContext;
            _lockoutCacheKey = cacheKey;
        }

        public DateTimeOffset? LockoutEndDateTime
        {
            get => _lockedOutReleaseDateTime;
            set => SetProperty(ref _lockedOutReleaseDateTime, value);
        }

        /// <summary>
        /// True only while an end time is set and still in the future; a null end time counts as
        /// not locked out.
        /// </summary>
        public bool LockedOut => LockoutEndDateTime == null ? false : LockoutEndDateTime > DateTimeOffset.UtcNow;

        public int? LockoutMillisecondsRemaining { get; private set; }

        public Task RegisterLockout(DateTimeOffset lockoutTime)
        {
            // Stored as a UTC DateTime, so reading it back gives an offset of zero to compare with
            // UtcNow.
            _cacheContext.PersistedCache.Set(_lockoutCacheKey, lockoutTime.UtcDateTime);
            return HandleSavedLockout();
        }

        public async Task HandleSavedLockout()
        {
            CancelLockoutTask();

            DateTimeOffset? lockoutEnd = _cacheContext.PersistedCache.Get(_lockoutCacheKey, (DateTime?)null);
            var currentDate = DateTimeOffset.UtcNow;

            // A missing entry or a time already reached ends the lockout: listeners get false and
            // the key is removed, so later checks find nothing.
            if (lockoutEnd <= currentDate || lockoutEnd == null)
            {
                LockoutEndDateTime = null;
                LockedOutChanged?.Invoke(this, false);
                _cacheContext.PersistedCache.Remove(_lockoutCacheKey);
                return;
            }

            // Example: an end 90 seconds ahead gives about 90000 milliseconds.
            LockoutMillisecondsRemaining = (int)(lockoutEnd.Value - DateTimeOffset.UtcNow).TotalMilliseconds;


            // CancelLockoutTask has just cleared LockoutEndDateTime, so LockedOut reads false
            // here.
            if (!LockedOut)
            {
                LockedOutChanged?.Invoke(this, true);
            }
            LockoutEndDateTime = lockoutEnd;

            _lockoutTaskCancelationSource = new CancellationTokenSource();
            // The continuation runs even when the delay is cancelled, but only starts another check
            // when the delay completed.
            await Task.Delay(1000, _lockoutTaskCancelationSource.Token).ContinueWith(async (t) =>
            {
                if (t.IsCanceled)
                {
                    return;
                }
                await HandleSavedLockout();
            });
        }

        private void CancelLockoutTask()
        {
            _lockoutTaskCancelationSource?.Cancel();
            _lockoutTaskCancelationSource = null;
            LockoutEndDateTime = null;
        }
    }
}
