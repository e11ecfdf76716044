/*
 * Holds decoded TrackedBitmapDrawables by URL in one process-wide Android LruCache, weighed in
 * bitmap bytes. It keeps each drawable's cache count matched to whether the cache holds it.
 */
using System;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Java.Lang;
using Java.Util.Concurrent;

namespace ZendaLio.Droid.Views
{
    public class TrackedBitmapDrawableCache
    {
        private static LruCache _lruCache;

        static TrackedBitmapDrawableCache()
        {
            // The budget is a sixth of the maximum heap, so a 192 MiB limit allows 32 MiB of
            // bitmaps.
            _lruCache = new TrackedBitmapDrawableLruCache((int)Runtime.GetRuntime().MaxMemory() / 6);
        }

        public TrackedBitmapDrawable Get(string key)
        {
            var bitmap = _lruCache.Get(key);
            return (TrackedBitmapDrawable)bitmap;
        }
        public void Put(string key, TrackedBitmapDrawable bitmap)
        {
            // Existing keys are left untouched, so a drawable is counted only for an entry it
            // actually occupies.
            var previousBitmap = _lruCache.Get(key);
            if (previousBitmap == null)
            {
                bitmap.IncrementCacheCount();
                _lruCache.Put(key, bitmap);
            }
        }

        private class TrackedBitmapDrawableLruCache : LruCache
        {
            public TrackedBitmapDrawableLruCache(int maxSize) : base(maxSize)
            {
            }

            protected override int SizeOf(Java.Lang.Object key, Java.Lang.Object value)
            {
                return (value as TrackedBitmapDrawable)?.Bitmap?.ByteCount ?? 0;
            }

            protected override void EntryRemoved(bool evicted, Java.Lang.Object key, Java.Lang.Object oldValue, Java.Lang.Object newValue)
            {
                // Called for evictions, removals and replacements, so the displaced drawable may
                // now recycle.
                base.EntryRemoved(evicted, key, oldValue, newValue);

                ((TrackedBitmapDrawable)oldValue).DecrementCacheCount();
            }
        }
    }
}
