using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine
{
    /// <summary>
    /// Inputs for one boolean operation: two solids and the operation to apply to them.
    /// </summary>
    public class BooleanOperationsInfo
    {
        public ISolid Solid0 { get; set; }

        public ISolid Solid1 { get; set; }

        public BooleanOperationsType BooleanType { get; set; }
    }
}
