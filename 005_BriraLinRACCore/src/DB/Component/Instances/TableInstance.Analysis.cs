using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// The analysis properties a table instance holds, which its table calculators read.
    /// </summary>
    public partial class TableInstance
    {
        private readonly AnalysisPropertyTable m_analysisProperty = new AnalysisPropertyTable();

        /// <summary>
        /// The table's analysis properties by name.
        /// </summary>
        public AnalysisPropertyTable AnalysisProperty
        {
            get { return m_analysisProperty; }
        }
    }

    /// <summary>
    /// Analysis properties by name; a name not held gives null.
    /// </summary>
    public class AnalysisPropertyTable
    {
        private readonly IDictionary<string, AnalysisProperty> m_properties = new Dictionary<string, AnalysisProperty>();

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
