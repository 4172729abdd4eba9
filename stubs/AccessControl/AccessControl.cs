// Stand-in for another product's object provider and access control (ObjectProvider, IAclManager, AclService),
// written from the managers that call it (009's measure and filter managers check a right before they start).
// No rights service exists here: the access-control entry grants no right, so those managers refuse to start,
// as their code says; only a test's own call grants one, for as long as it holds it (as a billing stand-in grants a
// test purchase). Nothing else is registered with the provider.
using System;
using System.Collections.Generic;

namespace AccessControl
{
    /// <summary>
    /// The objects a product registers for others to find, by type and key.
    /// </summary>
    public static class ObjectProvider
    {
        private static readonly Dictionary<Tuple<Type, string>, object> Objects = new Dictionary<Tuple<Type, string>, object>
        {
            { Tuple.Create(typeof(IAclManager), AclService.EntryId), new RefusingAclManager() }
        };

        /// <summary>
        /// The object registered for T without a key; the default of T when there is none.
        /// </summary>
        public static T Get<T>()
        {
            return Get<T>(null);
        }

        /// <summary>
        /// The object registered for T under key; the default of T when there is none.
        /// </summary>
        public static T Get<T>(string key)
        {
            object value;
            return Objects.TryGetValue(Tuple.Create(typeof(T), key), out value) ? (T)value : default(T);
        }
    }

    /// <summary>
    /// Answers whether the user holds a right.
    /// </summary>
    public interface IAclManager
    {
        bool Check(string key);
    }

    /// <summary>
    /// The access-control entry and the rights the managers ask for.
    /// </summary>
    public static class AclService
    {
        public const string EntryId = "AclService";
        public const string MeasureKey = "Measure";
        public const string TheFilterKey = "TheFilter";

        internal static readonly HashSet<string> TestGrants = new HashSet<string>();

        /// <summary>
        /// For a test's own call only: the rights named are held until the returned object is disposed.
        /// </summary>
        public static IDisposable GrantForTest(params string[] keys)
        {
            lock (TestGrants)
            {
                TestGrants.UnionWith(keys);
            }
            return new Revoke(keys);
        }

        private class Revoke : IDisposable
        {
            private readonly string[] keys;

            public Revoke(string[] keys)
            {
                this.keys = keys;
            }

            public void Dispose()
            {
                lock (TestGrants)
                {
                    TestGrants.ExceptWith(keys);
                }
            }
        }
    }

    /// <summary>
    /// No rights service is here: no right is held but one a test granted.
    /// </summary>
    internal class RefusingAclManager : IAclManager
    {
        public bool Check(string key)
        {
            lock (AclService.TestGrants)
            {
                return AclService.TestGrants.Contains(key);
            }
        }
    }
}
