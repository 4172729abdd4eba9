using System;

namespace BriraLin.RvtWrapper.Core.DB
{
    /// <summary>
    /// The type of the Boolean operation.
    /// </summary>
    public enum BooleanOperationsType
    {

        /// <summary>
        /// Union of the two solids resulting in a solid whose volume is the sum of 
        /// the two original solids, modulo any overlapping regions of the two 
        /// solids.
        /// </summary>
        Union = 0,

        /// <summary>
        /// Difference of the two solids resulting in a solid whose volume is 
        /// the result of the difference of the original first solid minus the subtraction 
        /// of the second original solid, where overlapping regions of the two solids are subtracted.
        /// </summary>
        Difference = 1,

        /// <summary>
        /// Intersection of the two solids resulting in a solid whose volume 
        /// is the overlapping region of the two original solids.
        /// </summary>
        Intersect = 2,

        /// <summary>
        /// Difference of the two solids, where voids of the second solid that have a vertex on the
        /// boundary of the first are taken out as well.
        /// </summary>
        DeleteVoidsWithVertexOnBoundary = 3

    }
}
