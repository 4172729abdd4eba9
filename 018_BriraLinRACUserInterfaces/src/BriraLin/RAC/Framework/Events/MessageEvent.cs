using Microsoft.Practices.Prism.Events;

namespace BriraLin.RAC.Framework.Events
{
    /// <summary>
    /// Event of the add-in's event aggregator that carries a message of type T to its
    /// subscribers.
    /// </summary>
    public class MessageEvent<T> : CompositePresentationEvent<T>
    {
    }
}
