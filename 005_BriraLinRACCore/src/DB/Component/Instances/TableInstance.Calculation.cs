using System.Collections.Generic;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// Where a table instance comes from: entered as a table, or made from the model.
    /// </summary>
    public enum InstanceSource
    {
        Table,
        Virtul,
        Model,
    }

    /// <summary>
    /// What the table calculation reads and keeps on a table instance.
    /// </summary>
    public partial class TableInstance
    {
        private IList<PropertyItem> m_supportedProperty;
        private readonly TableFilterAdapter m_filterAdapter = new TableFilterAdapter();
        private readonly IDictionary<string, AnalysisProperty> m_results = new Dictionary<string, AnalysisProperty>();

        /// <summary>
        /// The properties calculated for the instance; unless set, those of its component type.
        /// </summary>
        public IList<PropertyItem> SupportedProperty
        {
            get
            {
                if (m_supportedProperty != null)
                {
                    return m_supportedProperty;
                }
                var groupManager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IComponentGroupManager>();
                return groupManager == null || ComponentDef == null ? new List<PropertyItem>() : groupManager.GetProperties(ComponentDef.TypeId);
            }
            set { m_supportedProperty = value; }
        }

        /// <summary>
        /// A frozen table keeps the values calculated before instead of calculating again.
        /// </summary>
        public bool IsFrozened { get; set; }

        public InstanceSource Source { get; set; }

        /// <summary>
        /// The cache of the data the table's calculators filter from the model.
        /// </summary>
        public TableFilterAdapter FilterAdapter
        {
            get { return m_filterAdapter; }
        }

        /// <summary>
        /// The calculated properties, by name.
        /// </summary>
        public IDictionary<string, AnalysisProperty> Results
        {
            get { return m_results; }
        }

        public bool IsTableInstance()
        {
            return Source == InstanceSource.Table;
        }
    }

    /// <summary>
    /// Keeps what the calculators of one table filtered from the model until it is cleared.
    /// </summary>
    public class TableFilterAdapter
    {
        private readonly IDictionary<string, object> m_cache = new Dictionary<string, object>();

        public IDictionary<string, object> Cache
        {
            get { return m_cache; }
        }

        public void ClearCache()
        {
            m_cache.Clear();
        }
    }
}
