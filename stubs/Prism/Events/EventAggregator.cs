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
        UIThread,
        /// <summary>The handler runs on a pool thread.</summary>
        BackgroundThread
    }

    /// <summary>
    /// Identifies one subscription, to unsubscribe it.
    /// </summary>
    public class SubscriptionToken : IEquatable<SubscriptionToken>
    {
        readonly Guid token = Guid.NewGuid();

        public bool Equals(SubscriptionToken other)
        {
            return other != null && this.token == other.token;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as SubscriptionToken);
        }

        public override int GetHashCode()
        {
            return this.token.GetHashCode();
        }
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
        /// Runs every live subscription whose filter accepts the payload; subscriptions whose
        /// weakly held subscriber is gone are dropped.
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

        public virtual void Unsubscribe(SubscriptionToken token)
        {
            lock (this.subscriptions)
            {
                this.subscriptions.RemoveAll(s => s.Token.Equals(token));
            }
        }

        public virtual bool Contains(SubscriptionToken token)
        {
            lock (this.subscriptions)
            {
                return this.subscriptions.Exists(s => s.Token.Equals(token));
            }
        }

        protected IEventSubscription Find(Delegate action)
        {
            lock (this.subscriptions)
            {
                return this.subscriptions.Find(s => s.Matches(action));
            }
        }
    }

    public interface IEventSubscription
    {
        SubscriptionToken Token { get; set; }
        bool IsAlive { get; }
        bool Matches(Delegate action);
        void Deliver(object payload, SynchronizationContext uiContext);
    }

    /// <summary>
    /// One subscriber: its action (held strongly, or through a weak reference to its target),
    /// its filter and the thread it wants.
    /// </summary>
    public class EventSubscription<TPayload> : IEventSubscription
    {
        readonly Action<TPayload> strongAction;
        readonly WeakReference target;
        readonly System.Reflection.MethodInfo method;
        readonly Predicate<TPayload> filter;
        readonly ThreadOption threadOption;

        public EventSubscription(Action<TPayload> action, Predicate<TPayload> filter, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            if (action == null) throw new ArgumentNullException("action");
            this.filter = filter;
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

        public bool Matches(Delegate action)
        {
            var own = this.Action;
            return own != null && own.Equals(action);
        }

        public void Deliver(object payload, SynchronizationContext uiContext)
        {
            var action = this.Action;
            if (action == null) return;
            var value = (TPayload)payload;
            if (this.filter != null && !this.filter(value)) return;
            switch (this.threadOption)
            {
                case ThreadOption.UIThread:
                    if (uiContext != null)
                    {
                        uiContext.Post(o => action(value), null);
                        return;
                    }
                    break;
                case ThreadOption.BackgroundThread:
                    ThreadPool.QueueUserWorkItem(o => action(value));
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
            return this.Subscribe(action, ThreadOption.PublisherThread);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            return this.Subscribe(action, threadOption, false);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive)
        {
            return this.Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            return this.Subscribe(action, threadOption, keepSubscriberReferenceAlive, null);
        }

        public virtual SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
        {
            return this.InternalSubscribe(new EventSubscription<TPayload>(action, filter, threadOption, keepSubscriberReferenceAlive));
        }

        public virtual void Publish(TPayload payload)
        {
            this.InternalPublish(payload);
        }

        public virtual void Unsubscribe(Action<TPayload> subscriber)
        {
            var subscription = this.Find(subscriber);
            if (subscription != null) this.Unsubscribe(subscription.Token);
        }

        public virtual bool Contains(Action<TPayload> subscriber)
        {
            return this.Find(subscriber) != null;
        }
    }
}
