/*
 * Tags a field with a fixed name string, read back through Name; fields are the only target
 * allowed.
 */
using System;

namespace ZendaLio.Portable
{
    [AttributeUsage(AttributeTargets.Field)]
    class KeyNameAttribute : Attribute
    {
        private readonly string _name;

        public string Name => _name;
    
        public KeyNameAttribute (string name)
        {
            _name = name;
        }
    }
}
