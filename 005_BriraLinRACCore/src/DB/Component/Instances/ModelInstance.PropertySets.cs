using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>
        /// The instance or the first of its parents (Parent, Parent's Parent ...) of the given type; null when none is.
        /// </summary>
        public ModelInstance GetTypeThroughChain(ComponentType type)
        {
            var instance = this;
            while (instance != null && instance.ComponentType != type)
            {
                instance = instance.Parent;
            }
            return instance;
        }

        /// <summary>
        /// Sets the instance's result of the given name to the value, marked as set by the given side.
        /// </summary>
        public void SetPropertyValue(PropertySetType setType, string name, object value)
        {
            if (AnalysisStatus == null)
            {
                AnalysisStatus = new AnalysisStatus(this, null);
            }
            var result = value is double ? new InterResult(name, (double)value)
                : new InterResult(name, System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            result.WhoDecide = (WhoDecideFlag)setType;
            AnalysisStatus.SetResult(name, result);
        }

        private readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.HashSet<string>> m_totalParts =
            new System.Collections.Generic.Dictionary<string, System.Collections.Generic.HashSet<string>>();

        /// <summary>
        /// Sets the part's result of the given name to the value, and the total of the given name to the sum of the
        /// results of the parts set with it.
        /// </summary>
        public void SetPropertyValue(PropertySetType setType, string name, string totalName, double value)
        {
            SetPropertyValue(setType, name, value);
            System.Collections.Generic.HashSet<string> parts;
            if (!m_totalParts.TryGetValue(totalName, out parts))
            {
                m_totalParts[totalName] = parts = new System.Collections.Generic.HashSet<string>();
            }
            parts.Add(name);
            var total = 0.0;
            foreach (var part in parts)
            {
                var result = AnalysisStatus.GetResult(part);
                total += result == null ? 0.0 : result.Value;
            }
            SetPropertyValue(setType, totalName, total);
        }
    }
}
