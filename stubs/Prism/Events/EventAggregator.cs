// Stand-in for Prism 4's Microsoft.Practices.Prism.Events event aggregator (no vendor source
// recalled; written from the callers in the parts).
using System;
using System.Collections.Generic;
using System.Threading;

namespace Microsoft.Practices.Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    /// <summary>
    /// Hands out one event object per event type. The synchronization context of the thread
    /// that creates the aggregator is the "UI thread" of ThreadOption.UIThread.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        readonly Dictionary<Type, EventBase> events = new Dictionary<Type, EventBase>();
        readonly SynchronizationContext uiContext = SynchronizationContext.Current;

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (this.events)
            {
                EventBase existing;
                if (!this.events.TryGetValue(typeof(TEventType), out existing))
                {
                    existing = new TEventType { SynchronizationContext = this.uiContext };
                    this.events[typeof(TEventType)] = existing;
                }
                return (TEventType)existing;
            }
        }
    }

    public enum ThreadOption
    {
        /// <summary>The handler runs on the thread that publishes.</summary>
        PublisherThread,
        /// <summary>The handler runs on the aggregator's UI context; without one, on the publisher thread.</summary>
        UIThread
    }

    /// <summary>
    /// Identifies one subscription.
    /// </summary>
    public class SubscriptionToken
    {
    }

    /// <summary>
    /// An event's list of subscriptions.
    /// </summary>
    public abstract class EventBase
    {
        readonly List<IEventSubscription> subscriptions = new List<IEventSubscription>();

        public SynchronizationContext SynchronizationContext { get; set; }

        protected SubscriptionToken InternalSubscribe(IEventSubscription subscription)
        {
            subscription.Token = new SubscriptionToken();
            lock (this.subscriptions)
            {
                this.subscriptions.Add(subscription);
            }
            return subscription.Token;
        }

        /// <summary>
        /// Runs every live subscription; subscriptions whose weakly held subscriber is gone are
        /// dropped.
        /// </summary>
        protected void InternalPublish(object payload)
        {
            List<IEventSubscription> live;
            lock (this.subscriptions)
            {
                this.subscriptions.RemoveAll(s => !s.IsAlive);
                live = new List<IEventSubscription>(this.subscriptions);
            }
            foreach (var subscription in live)
            {
                subscription.Deliver(payload, this.SynchronizationContext);
            }
        }
    }

    public interface IEventSubscription
    {
        SubscriptionToken Token { get; set; }
        bool IsAlive { get; }
        void Deliver(object payload, SynchronizationContext uiContext);
    }

    /// <summary>
    /// One subscriber: its action (held strongly, or through a weak reference to its target)
    /// and the thread it wants.
    /// </summary>
    public class EventSubscription<TPayload> : IEventSubscription
    {
        readonly Action<TPayload> strongAction;
        readonly WeakReference target;
        readonly System.Reflection.MethodInfo method;
        readonly ThreadOption threadOption;

        public EventSubscription(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            if (action == null) throw new ArgumentNullException("action");
            this.threadOption = threadOption;
            if (keepSubscriberReferenceAlive || action.Target == null)
            {
                this.strongAction = action;
            }
            else
            {
                this.target = new WeakReference(action.Target);
                this.method = action.Method;
            }
        }

        public SubscriptionToken Token { get; set; }

        public bool IsAlive
        {
            get { return this.strongAction != null || this.target.IsAlive; }
        }

        Action<TPayload> Action
        {
            get
            {
                if (this.strongAction != null) return this.strongAction;
                var t = this.target.Target;
                return t == null ? null : (Action<TPayload>)Delegate.CreateDelegate(typeof(Action<TPayload>), t, this.method);
            }
        }

        public void Deliver(object payload, SynchronizationContext uiContext)
        {
            var action = this.Action;
            if (action == null) return;
            var value = (TPayload)payload;
            if (this.threadOption == ThreadOption.UIThread && uiContext != null)
            {
                uiContext.Post(o => action(value), null);
                return;
            }
            action(value);
        }
    }

    /// <summary>
    /// An event carrying a payload of type TPayload.
    /// </summary>
    public class CompositePresentationEvent<TPayload> : EventBase
    {
        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            return this.Subscribe(action, ThreadOption.PublisherThread, false);
        }

        public virtual SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            return this.InternalSubscribe(new EventSubscription<TPayload>(action, threadOption, keepSubscriberReferenceAlive));
        }

        public virtual void Publish(TPayload payload)
        {
            this.InternalPublish(payload);
        }
    }
}
