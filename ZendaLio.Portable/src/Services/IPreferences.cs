/*
 * Typed key-value preferences for string, bool, int and DateTime, with removal and clearing.
 */
using System;

namespace ZendaLio.Portable.Services
{
    public interface IPreferences
    {
        void Remove(string key);
        /// <summary>
        /// The overload is chosen by the type of defaultValue, so Get(key, 0) reads an int and
        /// Get(key, false) a bool.
        /// </summary>
        string Get(string key, string defaultValue);
        bool Get(string key, bool defaultValue);
        int Get(string key, int defaultValue);
        DateTime Get(string key, DateTime defaultValue);

        void Set(string key, string value);
        void Set(string key, bool value);
        void Set(string key, int value);
        void Set(string key, DateTime value);

        void Clear();
    }
}
