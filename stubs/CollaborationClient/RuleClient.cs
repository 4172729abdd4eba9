// Stand-in for the collaboration client's rule service as the project wizard calls it (its client,
// cache, global parameters, conversion-rule plugin and the rule records it uploads), written from
// the wizard's confirm step, its only caller: that client is another program and can't be had here.
// No client runs, so no session is cached and no user is logged on; an upload is kept by the plugin
// proxy, which has no server to send it to.
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Plugin.Extend.Model;

namespace BriraLin.RAC.Core.Implementations
{
    /// <summary>
    /// The collaboration client: its session cache, its logged-on user and its plugins.
    /// </summary>
    public class ClientImplement
    {
        private static readonly ClientImplement instance = new ClientImplement();

        public static ClientImplement Instance
        {
            get { return instance; }
        }

        public ClientCaching Caching { get; } = new ClientCaching();

        /// <summary>No user is logged on.</summary>
        public string User
        {
            get { return null; }
        }

        public PluginManager PluginManager { get; } = new PluginManager();
    }

    public class ClientCaching
    {
        public CachingImplement CachingImplement { get; } = new CachingImplement();
    }

    public class CachingImplement
    {
        public CacheStore Instance { get; } = new CacheStore();
    }

    /// <summary>
    /// The client's cache of the session's objects: no session is open, so no object is current.
    /// </summary>
    public class CacheStore
    {
        public object CurrentCacheObject
        {
            get { return null; }
        }
    }

    public class PluginManager
    {
        public ConversionRulePluginProxy ConversionRulePluginProxy { get; } = new ConversionRulePluginProxy();
    }

    /// <summary>
    /// The conversion-rule plugin: the rules handed to it, in the order they came.
    /// </summary>
    public class ConversionRulePluginProxy
    {
        public IList<DeConversionInformation> Received { get; } = new List<DeConversionInformation>();
    }
}

namespace BriraLin.RAC.Core.Utilities
{
    /// <summary>
    /// The client's global parameters: no database is connected and no user is logged on.
    /// </summary>
    public class GlobalParameters
    {
        private static readonly GlobalParameters instance = new GlobalParameters();

        public static GlobalParameters Instance
        {
            get { return instance; }
        }

        public string DbConnectionSettings
        {
            get { return null; }
        }

        public string CurrentUser
        {
            get { return null; }
        }
    }
}

namespace BriraLin.RAC.Plugin
{
    using BriraLin.RAC.Core.Implementations;

    /// <summary>
    /// Sends the changed conversion rules through the plugin proxy.
    /// </summary>
    public class ConversionRuleManager
    {
        private readonly ConversionRulePluginProxy proxy;

        public ConversionRuleManager(ConversionRulePluginProxy proxy, string dbConnectionSettings, string user, Action onSent, Action onFailed)
        {
            this.proxy = proxy;
        }

        public bool HasSendConversionRule { get; set; }

        /// <summary>
        /// Hands the rules to the plugin proxy; they are sent once they are there.
        /// </summary>
        public void UploadComponentConversion(IEnumerable<DeConversionInformation> rules, string user, object state)
        {
            foreach (var rule in rules.ToList())
            {
                proxy.Received.Add(rule);
            }
            HasSendConversionRule = true;
        }
    }
}

namespace BriraLin.RAC.Plugin.Extend.Model
{
    /// <summary>
    /// Whether a record was changed since it was read.
    /// </summary>
    public enum FormState
    {
        Unchanged,
        Changed
    }

    /// <summary>
    /// A rule converting a component's quantity for a work method, as the rule service keeps it.
    /// </summary>
    public class DeConversionInformation
    {
        public string Models { get; set; }
        public string ComponentName { get; set; }
        public bool QuantityType { get; set; }
        public string QuantityMapping { get; set; }
        public string BackUp { get; set; }
        public string MethodCode { get; set; }
        public string MethodName { get; set; }
        public string MethodUnit { get; set; }
        public string MethodTreeCatalogKey { get; set; }
        public string ProjectItemKey { get; set; }
        public int QuantitiesCombinationIndex { get; set; }
        public string ConversionRule { get; set; }
        public bool ChangeMark { get; set; }
        public FormState FormState { get; set; }
    }

    /// <summary>
    /// A work method's relation to its quantities: its code, name and unit, and the quantities (Value).
    /// </summary>
    public class MethodRelation
    {
        public string MethodCode { get; set; }
        public string WorkName { get; set; }
        public string WorkUnit { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// A node of the method tree: its node's id and its item's.
    /// </summary>
    public class MethodDetailNode
    {
        public string Node_ID { get; set; }
        public string ID { get; set; }
    }
}
