/*
 * Wraps a bitmap with two counters, one for the views showing it and one for the cache entries
 * holding it. Once both reach zero it recycles and disposes the bitmap and the drawable, provided
 * it owns the bitmap and some view has shown it.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace ZendaLio.Droid.Views
{
    public class TrackedBitmapDrawable : BitmapDrawable
    {
        private bool _hasBeenDisplayed;
        private readonly bool _weShouldDispose;

        public int RefCount { get; private set; }
        public int CacheCount { get; private set; }

        public TrackedBitmapDrawable(Resources res, Bitmap bitmap, bool weShouldDispose) : base(res, bitmap)
        {
            _weShouldDispose = weShouldDispose;
        }

        public void IncrementRefCount()
        {
            _hasBeenDisplayed = true;
            RefCount++;
        }

        public void DecrementRefCount()
        {
            RefCount--;
            RecycleBitmapIfNotReferenced();
        }

        public void IncrementCacheCount()
        {
            CacheCount++;
        }

        public void DecrementCacheCount()
        {
            CacheCount--;
            RecycleBitmapIfNotReferenced();
        }

        private void RecycleBitmapIfNotReferenced()
        {
            //We're going to manage the bitmap clean-up ourselves due to the LRUCache
            if (_weShouldDispose && RefCount == 0 && CacheCount == 0 && _hasBeenDisplayed && !Bitmap.IsRecycled)
            {
                Bitmap.Recycle();
                Bitmap.Dispose();
                Dispose();
            }
        }
    }
}
