/*
 * Shows an image from a URL, or from a drawable resource of that name when no bytes come back, and
 * shares decoded drawables across every instance through one static LRU cache. SetSource clears
 * the view on the main thread, downloads and decodes off it, then sets the result back on the main
 * thread. Before each step it rechecks that the URL function still returns the same URL and that
 * no clear has happened. The drawable setters keep tracked reference counts balanced, and each
 * clear remembers the URL so Refresh can reload it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using ZendaLio.Forms;
using ZendaLio.Portable;
using ZendaLio.Portable.Services;
using AndroidX.Collection;
using Android.Graphics;
using Platform.Library.Droid;
using Xamarin.Forms;

namespace ZendaLio.Droid.Views
{
    public class CachedImageView : ImageView
    {
        private static TrackedBitmapDrawableCache _lruCache;
        private string _currentUrl;
        private string _urlBeforeClearing;
        /// <summary>
        /// Set whenever the image is cleared or the view is disposed. An in-flight SetSource checks
        /// this flag and drops its result rather than overwrite the cleared view.
        /// </summary>
        private bool _externallyCleared;
        private CancellationTokenSource _previousCancellationTokenSource;
        private readonly IInsightsService _insightsService;
        private readonly ITabApiService _tabApiService;
        private BitmapFactory.Options _bitmapFactoryOptions;

        static CachedImageView()
        {
            _lruCache = new TrackedBitmapDrawableCache();
        }

        public CachedImageView(Context context) : base(context)
        {
            _insightsService = (App.Current as App)?.InsightsService;
            _tabApiService = (App.Current as App).TabApiService;
            // Decoded downloads use RGB 565, at two bytes per pixel with no alpha, and are
            // mutable, which CircleCachedImageView requires before it draws an image as a circle.
            _bitmapFactoryOptions = new BitmapFactory.Options
            {
                InPreferredConfig = Bitmap.Config.Rgb565,
                InMutable = true
            };
        }

        public async Task Refresh()
        {
            try
            {
                // Acts only after a clear. Force is needed because _currentUrl is set to the URL
                // first, which would otherwise make SetSource return at once.
                if (!string.IsNullOrEmpty(_urlBeforeClearing))
                {
                    _currentUrl = _urlBeforeClearing;
                    _urlBeforeClearing = null;
                    var refreshSource = new string(_currentUrl.ToCharArray());
                    await SetSource(() => refreshSource, true);
                }
            }
            catch (Exception ex)
            {
                await _insightsService.Report(ex);
            }
        }

        private void ClearMetadata()
        {
            try
            {
                // Cancels the last download's token. A source that is already disposed is ignored,
                // and the finally block records the clear either way.
                _previousCancellationTokenSource?.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                _urlBeforeClearing = _currentUrl;
                _currentUrl = null;
                _externallyCleared = true;
            }
        }

        public void Clear()
        {
            SetImageDrawable(null);
        }

        public async Task SetSource(Func<string> urlFunc, bool force = false)
        {
            if (urlFunc == null)
            {
                return;
            }

            string featuredImageUrl = null;
            try
            {
                // A throwing URL function is treated as a null URL, which clears the view.
                featuredImageUrl = urlFunc();
            }
            catch
            {
            }
            // The same non-empty URL without force does nothing. An empty URL never matches here,
            // so it always goes on to clear the view.
            if (_currentUrl == featuredImageUrl && !force && !string.IsNullOrEmpty(featuredImageUrl))
            {
                return;
            }

            var clearCompleted = new TaskCompletionSource<bool>();
            // Clearing must run on the UI thread. Awaiting the completion source keeps the
            // download from starting until the old image is gone.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                _previousCancellationTokenSource?.Cancel();
                Clear();

                clearCompleted.SetResult(true);
            });
            await clearCompleted.Task.ConfigureAwait(false);
            // Reset after the clear, because Clear itself sets this flag through ClearMetadata.
            // Only later clears or Dispose should stop this load.
            _externallyCleared = false;

            if (!string.IsNullOrEmpty(featuredImageUrl))
            {
                var trackedDrawable = default(TrackedBitmapDrawable);
                trackedDrawable = _lruCache.Get(featuredImageUrl);
                if (trackedDrawable == null)
                {
                    CancellationTokenSource cts = new CancellationTokenSource();
                    byte[] responseData = null;
                    try
                    {
                        responseData = await _tabApiService.GetImage(featuredImageUrl, cts.Token).ConfigureAwait(false);
                    }
                    catch (Exception ex)
                    {
                        // A failed download raises Error and leaves responseData null, so the URL
                        // is then tried as a local drawable name.
                        OnError(new ErrorEventArgs(ex));
                    }

                    _previousCancellationTokenSource = cts;

                    if (featuredImageUrl == urlFunc() && !_externallyCleared)
                    {
                        var isLocalImage = responseData == null;
                        var bitmap = isLocalImage
                            ? (Context.GetDrawableFromDrawableFileName(featuredImageUrl) as BitmapDrawable)?.Bitmap
                            : await BitmapFactory.DecodeByteArrayAsync(responseData, 0,
                                responseData.Length, _bitmapFactoryOptions).ConfigureAwait(false);

                        if (bitmap == null)
                        {
                            _currentUrl = null;
                        }
                        else
                        {
                            // Downloaded bitmaps are owned by the drawable and recycled when
                            // unused, while local resource bitmaps are not. The drawable goes into
                            // the cache before the staleness check, so other views can still reuse
                            // the decoded image.
                            trackedDrawable = new TrackedBitmapDrawable(Resources, bitmap, !isLocalImage);
                            _lruCache.Put(featuredImageUrl, trackedDrawable);
                        }

                        if (featuredImageUrl != urlFunc() || _externallyCleared)
                        {
                            return;
                        }

                        cts = null;
                        responseData = null;
                    }
                }

                if (trackedDrawable != null)
                {
                    //bitmap is stored statically now so we need to be sure disposing won't destroy it.
                    var setImageCompleted = new TaskCompletionSource<bool>();
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                    {
                        // Checked again on the UI thread, because the URL or a clear can change
                        // between scheduling and running this callback.
                        if (featuredImageUrl != urlFunc() || _externallyCleared)
                        {
                            setImageCompleted.SetResult(true);
                            return;
                        }
                        try
                        {
                            SetImageDrawable(trackedDrawable);
                            // _currentUrl is set only after the drawable is shown, so the next
                            // SetSource with the same URL retries a failed load.
                            _currentUrl = featuredImageUrl;
                        }
                        catch (ObjectDisposedException ex)
                        {
                            _insightsService.Report(ex);
                        }
                        finally
                        {
                            setImageCompleted.SetResult(true);
                        }
                    });
                    await setImageCompleted.Task.ConfigureAwait(false);
                }
            }
        }

        public event EventHandler<ErrorEventArgs> Error;

        public override void SetImageResource(int resId)
        {
            var previousDrawable = default(Drawable);
            try
            {
                previousDrawable = Drawable;
            }
            catch (ObjectDisposedException)
            {
            }

            base.SetImageResource(resId);

            (previousDrawable as TrackedBitmapDrawable)?.DecrementRefCount();
        }

        /// <summary>
        /// Increments the new drawable's count before decrementing the old one. Setting the same
        /// tracked drawable twice therefore never lets its count reach zero and recycle it.
        /// </summary>
        public override void SetImageDrawable(Drawable drawable)
        {
            (drawable as TrackedBitmapDrawable)?.IncrementRefCount();

            var previousDrawable = default(Drawable);
            try
            {
                previousDrawable = Drawable;
            }
            catch (ObjectDisposedException)
            {
            }

            // A null or non-bitmap drawable counts as a clear: the current URL is remembered for
            // Refresh and pending loads are cancelled.
            if ((drawable as BitmapDrawable)?.Bitmap == null)
            {
                ClearMetadata();
            }

            try
            {
                base.SetImageDrawable(drawable);
            }
            catch
            {
            }

            (previousDrawable as TrackedBitmapDrawable)?.DecrementRefCount();
        }

        public void OnError(ErrorEventArgs e)
        {
            Error?.Invoke(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (_previousCancellationTokenSource != null)
            {
                // Cancelling and flagging the view as cleared stops an in-flight SetSource from
                // setting an image on a disposed view.
                _previousCancellationTokenSource.Cancel();
            }
            _externallyCleared = true;
            base.Dispose(disposing);
        }

        public override void Draw(Canvas canvas)
        {
            try
            {
                base.Draw(canvas);
            }
            catch
            {
            }
        }
    }
}
