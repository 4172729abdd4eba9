/*
 * Wraps a host roof type on top of the HostObjAttributes wrapper. It adds a typed view of the held
 * element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host RoofType and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.RoofType), typeof(IRoofType), typeof(RoofType))]
    public class RoofType : HostObjAttributes, IRoofType
    {
        public RoofType(DB.RoofType roofType)
            : base(roofType)
        {
        }

        protected RoofType()
            : base((DB.HostObjAttributes)null)
        {
        }

        public DB.RoofType RvtRoofType => (DB.RoofType)RvtElement;

        /// <summary>
        /// Internal alias that returns the same object as RvtRoofType.
        /// </summary>
        internal DB.RoofType RevitRoofType => RvtRoofType;
    }
}
