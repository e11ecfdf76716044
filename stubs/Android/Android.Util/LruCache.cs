// Stands in for Mono.Android (Android.Util.LruCache): a cache that holds entries up to a total
// size, measured by SizeOf, and evicts the least recently used ones past it.
using System.Collections.Generic;

namespace Android.Util {
	public class LruCache : Java.Lang.Object {
		readonly LinkedList<KeyValuePair<Java.Lang.Object, Java.Lang.Object>> order = new LinkedList<KeyValuePair<Java.Lang.Object, Java.Lang.Object>> ();
		readonly Dictionary<Java.Lang.Object, LinkedListNode<KeyValuePair<Java.Lang.Object, Java.Lang.Object>>> map = new Dictionary<Java.Lang.Object, LinkedListNode<KeyValuePair<Java.Lang.Object, Java.Lang.Object>>> ();

		/// <summary>
		/// Any size is taken here; Android throws IllegalArgumentException for a max size of zero
		/// or less.
		/// </summary>
		public LruCache (int maxSize)
		{
			MaxSize = maxSize;
		}

		public int MaxSize { get; }

		public int Size { get; private set; }

		public Java.Lang.Object Get (Java.Lang.Object key)
		{
			// A miss gives null with no call to a create hook, which Android's LruCache offers for
			// overriding.
			if (!map.TryGetValue (key, out var node))
				return null;
			order.Remove (node);
			order.AddFirst (node);
			return node.Value.Value;
		}

		public Java.Lang.Object Put (Java.Lang.Object key, Java.Lang.Object value)
		{
			Java.Lang.Object previous = null;
			if (map.TryGetValue (key, out var old)) {
				previous = old.Value.Value;
				order.Remove (old);
				map.Remove (key);
				Size -= SizeOf (key, previous);
			}
			var node = order.AddFirst (new KeyValuePair<Java.Lang.Object, Java.Lang.Object> (key, value));
			map [key] = node;
			Size += SizeOf (key, value);
			if (previous != null)
				EntryRemoved (false, key, previous, value);
			TrimToSize (MaxSize);
			return previous;
		}

		void TrimToSize (int maxSize)
		{
			while (Size > maxSize && order.Last != null) {
				var eldest = order.Last.Value;
				order.RemoveLast ();
				map.Remove (eldest.Key);
				Size -= SizeOf (eldest.Key, eldest.Value);
				EntryRemoved (true, eldest.Key, eldest.Value, null);
			}
		}

		protected virtual int SizeOf (Java.Lang.Object key, Java.Lang.Object value) => 1;

		protected virtual void EntryRemoved (bool evicted, Java.Lang.Object key, Java.Lang.Object oldValue, Java.Lang.Object newValue) {}
	}
}
