/*
 * Maps each type to a factory and calls that factory on every lookup.
 */
using System;
using System.Collections.Generic;

namespace ZendaLio.Portable
{
    public static class ServiceLocator
    {
        private static Dictionary<Type, Func<object>> _services = new Dictionary<Type, Func<object>>();

        public static void Register<T>(Func<T> implementation) where T : class
        {
            var type = typeof(T);
            // Removing first lets a re-registration replace the old factory rather than throw.
            _services.Remove(type);
            _services.Add(type, implementation);
        }

        public static T Get<T>() where T : class
        {
            return _services[typeof(T)]() as T;
        }
    }
}
