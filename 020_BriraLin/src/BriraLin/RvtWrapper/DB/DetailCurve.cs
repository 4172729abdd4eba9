/*
 * Gives a host detail curve the wrapper type. The host object is kept in the CurveElement base and
 * read back through a typed cast.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host DetailCurve and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.DetailCurve), typeof(IDetailCurve), typeof(DetailCurve))]
    public class DetailCurve : CurveElement, IDetailCurve
    {
        public DetailCurve(DB.DetailCurve detailCurve)
            : base(detailCurve)
        {
        }

        /// <summary>
        /// The typed null picks the base constructor overload unambiguously.
        /// </summary>
        protected DetailCurve()
            : base((DB.CurveElement)null)
        {
        }

        public DB.DetailCurve RvtDetailCurve => (DB.DetailCurve)RvtElement;
    }
}
