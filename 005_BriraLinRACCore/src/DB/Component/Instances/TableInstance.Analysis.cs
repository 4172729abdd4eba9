using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// The analysis properties a table instance holds, which its table calculators read.
    /// </summary>
    public partial class TableInstance
    {
        private AnalysisPropertyTable m_analysisProperty;

        /// <summary>
        /// The table's analysis properties by name: its calculated properties (Results).
        /// </summary>
        public AnalysisPropertyTable AnalysisProperty
        {
            get { return m_analysisProperty ?? (m_analysisProperty = new AnalysisPropertyTable(Results)); }
        }
    }

    /// <summary>
    /// Analysis properties by name; a name not held gives null.
    /// </summary>
    public class AnalysisPropertyTable
    {
        private readonly IDictionary<string, AnalysisProperty> m_properties;

        public AnalysisPropertyTable()
            : this(new Dictionary<string, AnalysisProperty>())
        {
        }

        /// <summary>
        /// A table over the given properties by name.
        /// </summary>
        public AnalysisPropertyTable(IDictionary<string, AnalysisProperty> properties)
        {
            m_properties = properties;
        }

        public AnalysisProperty this[string name]
        {
            get
            {
                AnalysisProperty property;
                return m_properties.TryGetValue(name, out property) ? property : null;
            }
            set { m_properties[name] = value; }
        }
    }
}
