using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>The slots of a component's calculation result (None: the result itself).</summary>
    public enum ComponentCalcResultType
    {
        None = 0
    }

    public partial class InterResult
    {
        /// <summary>The kind of the result's component (Null without one).</summary>
        public ComponentType ComponentType
        {
            get { return Instance == null ? ComponentType.Null : Instance.ComponentType; }
        }

        /// <summary>The result slot of that type (None: this result).</summary>
        public InterResult ComponentCalcResultReference(ComponentCalcResultType type)
        {
            return this;
        }
    }
}
