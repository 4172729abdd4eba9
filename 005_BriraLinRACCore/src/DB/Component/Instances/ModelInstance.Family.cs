using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// Whether the instance is a family component (its element a family instance) or a system-family
    /// one, and the model curves it depends on.
    /// </summary>
    public partial class ModelInstance
    {
        private DependencyModelMap m_depModelMap;

        /// <summary>
        /// True for a family instance, false for another element, null without an element.
        /// </summary>
        public bool? IsFamilyComponent
        {
            get { return Instance == null ? (bool?)null : Instance is IFamilyInstance; }
        }

        public DependencyModelMap DepModelMap
        {
            get { return m_depModelMap ?? (m_depModelMap = new DependencyModelMap()); }
            set { m_depModelMap = value; }
        }
    }

    /// <summary>
    /// The model curves a component is drawn from, as text (their ids, ';'-separated); empty for a
    /// component drawn from none.
    /// </summary>
    public class DependencyModelMap
    {
        public DependencyModelMap()
        {
            StModelCurveToString = string.Empty;
        }

        public string StModelCurveToString { get; set; }
    }
}
