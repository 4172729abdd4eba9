using System;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.DataManager.MethodOfWorkManager
{
    /// <summary>
    /// The shared registry of services the method managers look up.
    /// </summary>
    public static class ContextRegistryFactory
    {
        private static readonly ContextRegistry registry = new ContextRegistry();

        public static ContextRegistry GetContextRegistry()
        {
            return registry;
        }
    }

    /// <summary>
    /// One service of each kind, made when it is first asked for.
    /// </summary>
    public class ContextRegistry
    {
        private readonly IDictionary<Type, object> beans = new Dictionary<Type, object>();

        public T GetBean<T>() where T : new()
        {
            lock (beans)
            {
                object bean;
                if (!beans.TryGetValue(typeof(T), out bean))
                {
                    bean = new T();
                    beans.Add(typeof(T), bean);
                }
                return (T)bean;
            }
        }
    }
}
