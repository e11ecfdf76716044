/*
 * Adds or removes a target and the MethodInfo to invoke on it under an event name with a typed
 * EventArgs, and raises a named event with a sender and arguments.
 */
using System;
using System.Reflection;
namespace ZendaLio.Portable
{
    public interface IWeakEventManager
    {
        void AddTarget<TEventArgs>(string eventName, object target, MethodInfo methodInfo) where TEventArgs : EventArgs;
        void RemoveTarget<TEventArgs>(string eventName, object target, MethodInfo methodInfo) where TEventArgs : EventArgs;
        void RaiseEvent(object sender, object args, string eventName);
    }
}
