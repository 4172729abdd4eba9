using System.Runtime.CompilerServices;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine
{
    /// <summary>
    /// Inputs for one boolean operation: two solids and the operation to apply to them.
    /// </summary>
    public class BooleanOperationsInfo
    {
        public BooleanOperationsInfo()
        {
        }

        public BooleanOperationsInfo(ISolid solid0, ISolid solid1, BooleanOperationsType booleanType)
        {
            Solid0 = solid0;
            Solid1 = solid1;
            BooleanType = booleanType;
        }

        /// <summary>
        /// The same two solids in the same operation give the same key.
        /// </summary>
        public string Id
        {
            get
            {
                return RuntimeHelpers.GetHashCode(Solid0) + "_" + RuntimeHelpers.GetHashCode(Solid1) + "_" + BooleanType;
            }
        }

        /// <summary>
        /// The solid operated on (Solid0).
        /// </summary>
        public ISolid Current
        {
            get { return Solid0; }
        }

        /// <summary>
        /// The operation (BooleanType).
        /// </summary>
        public BooleanOperationsType Type
        {
            get { return BooleanType; }
        }

        public ISolid Solid0 { get; set; }

        public ISolid Solid1 { get; set; }

        public BooleanOperationsType BooleanType { get; set; }
    }
}
