/*
 * Keeps event handlers per event name, each stored as its method plus a weak reference to its
 * target, so subscribing does not keep the subscriber alive. HandleEvent gathers the live handlers
 * under a lock on the dictionary and drops those whose target has been collected. It then releases
 * the lock and invokes them by reflection with (sender, args). Every read or change of the
 * dictionary and its lists happens under that same lock.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ZendaLio.Portable
{
    /// <summary>
    /// Holds event handlers by weak reference to their targets, so a subscriber is not kept alive
    /// by the event source. Handlers whose target has been collected are dropped when the event is
    /// raised.
    /// </summary>
    public class XamarinWeakEventManager
    {
        private readonly Dictionary<string, List<Subscription>> _eventHandlers = new Dictionary<string, List<Subscription>>();

        public void AddEventHandler(Delegate handler, string eventName)
        {
            // A null handler or an empty name is ignored, not rejected.
            if (handler == null || string.IsNullOrEmpty(eventName))
                return;

            lock (_eventHandlers)
            {
                if (!_eventHandlers.TryGetValue(eventName, out var subscriptions))
                {
                    subscriptions = new List<Subscription>();
                    _eventHandlers.Add(eventName, subscriptions);
                }

                // Duplicates are kept, so a handler added twice runs twice per event.
                subscriptions.Add(new Subscription(handler.Target, handler.GetMethodInfo()));
            }
        }

        public void RemoveEventHandler(Delegate handler, string eventName)
        {
            if (handler == null || string.IsNullOrEmpty(eventName))
                return;

            lock (_eventHandlers)
            {
                if (!_eventHandlers.TryGetValue(eventName, out var subscriptions))
                    return;

                var method = handler.GetMethodInfo();
                // Only one matching subscription is removed, searched from the end, so of two
                // duplicates the later-added one goes first.
                for (var i = subscriptions.Count - 1; i >= 0; i--)
                {
                    var subscription = subscriptions[i];
                    if (subscription.Method == method && ReferenceEquals(subscription.Target, handler.Target))
                    {
                        subscriptions.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        public void HandleEvent(object sender, object args, string eventName)
        {
            var toRaise = new List<(object Target, MethodInfo Method)>();
            lock (_eventHandlers)
            {
                if (!_eventHandlers.TryGetValue(eventName, out var subscriptions))
                    return;

                // Walking backwards lets RemoveAt drop dead entries without shifting the ones
                // still to be visited.
                for (var i = subscriptions.Count - 1; i >= 0; i--)
                {
                    var subscription = subscriptions[i];
                    if (subscription.IsStatic)
                    {
                        toRaise.Add((null, subscription.Method));
                        continue;
                    }

                    // Reading Target once into a local holds a strong reference, so the target
                    // cannot be collected between the null check and the call.
                    var target = subscription.Target;
                    if (target == null)
                    {
                        subscriptions.RemoveAt(i);
                        continue;
                    }

                    toRaise.Add((target, subscription.Method));
                }
            }

            // toRaise was filled back to front, so walking it backwards restores subscription
            // order: subscriptions [A, B, C] give toRaise [C, B, A], which runs as A, B, C.
            for (var i = toRaise.Count - 1; i >= 0; i--)
            {
                // A handler's exception surfaces wrapped in TargetInvocationException and stops
                // the handlers after it.
                toRaise[i].Method.Invoke(toRaise[i].Target, new[] { sender, args });
            }
        }

        private sealed class Subscription
        {
            private readonly WeakReference _target;

            public Subscription(object target, MethodInfo method)
            {
                IsStatic = target == null;
                _target = IsStatic ? null : new WeakReference(target);
                Method = method;
            }

            public bool IsStatic { get; }

            public object Target => _target?.Target;

            public MethodInfo Method { get; }
        }
    }
}
