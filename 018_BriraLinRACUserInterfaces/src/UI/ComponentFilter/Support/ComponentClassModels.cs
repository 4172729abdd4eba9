// The component class models the filter's value list treats apart (trusses, railings, floors) and
// the instances it reads of them: no component class of this product has them, so the condition
// tab offers none (its ComponentClasses list is empty).
namespace BriraLin.RAC.Core.Core
{
    public enum ComponentClassModel
    {
        Trusses,
        Railings,
        Floors
    }
}

namespace BriraLin.RAC.Core.DB.Component.Instances.Trusses
{
    public class TrussInstance : ModelInstance
    {
        /// <summary>A truss member that is a beam (left out of a truss's values).</summary>
        public bool IsTrussBeam { get; set; }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Instances.Railings
{
    public enum CategoryValue
    {
        Railing,
        RailingOfRailSupport
    }

    public class RailingType
    {
        public CategoryValue Value { get; set; }
    }

    public class RailingInstance : ModelInstance
    {
        public new RailingType Type { get; set; }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Instances.Floors
{
    public class FloorInstance : ModelInstance
    {
        /// <summary>A slope arrow drawn in a floor's sketch (no floor of its own).</summary>
        public bool IsSlopeArrow { get; set; }
    }
}
