/*
 * Declares two key-value stores. IStorageService has typed Get and Set for string, bool, int and
 * DateTime values. TabIMemoryCache extends IMemoryCache with matching typed accessors and a Clear
 * method.
 */
using System;
using Microsoft.Extensions.Caching.Memory;

namespace ZendaLio.Portable.Services.Storage
{
	public interface IStorageService
	{
	    string Get(string key);

	    /// <summary>
	    /// A call with only a key matches this overload and the one-argument Get above. C# picks
	    /// the overload that needs no optional parameters filled in, so the one-argument Get wins.
	    /// </summary>
	    string Get(string key, string defaultValue = null);

	    bool Get(string key, bool defaultValue = false);

	    int Get(string key, int defaultValue = -1);

	    /// <summary>
	    /// Gets and defaults as DateTime?, while the matching Set takes a plain DateTime.
	    /// </summary>
	    DateTime? Get(string key, DateTime? defaultValue = null);
        
        void Set(string key, string value);

	    void Set(string key, bool value);

	    void Set(string key, int value);
        
	    void Set(string key, DateTime value);

        void Remove(string key);

		void RemoveAll();
	}

    /// <summary>
    /// Temp solution while transitioning to IMemoryCache.
    /// </summary>
    public interface TabIMemoryCache: IMemoryCache
    {
        #region Temp property just for testing
        
        string Get(string key, string value);
        
        bool Get(string key, bool value);

        int Get(string key, int value);
        
        DateTime Get(string key, DateTime value);

        /// <summary>
        /// These Set overloads return a value of the stored type, unlike the void Set methods on
        /// IStorageService.
        /// </summary>
        string Set(string key, string value);
        
        bool Set(string key, bool value);

        int Set(string key, int value);
        
        DateTime Set(string key, DateTime value);

        /// <summary>
        /// Removes every entry; the cache stays usable.
        /// </summary>
        void Clear();
        
        #endregion
    }
}
