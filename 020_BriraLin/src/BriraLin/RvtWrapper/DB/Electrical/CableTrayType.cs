/*
 * Wraps a host cable tray type on top of MEPCurveType. Reads and the one write, BendMultiplier,
 * are forwarded to the host element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB.Electrical
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host CableTrayType and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Electrical.CableTrayType), typeof(Core.DB.Electrical.ICableTrayType), typeof(CableTrayType))]
    public class CableTrayType : BriraLin.RvtWrapper.DB.MEPCurveType, Core.DB.Electrical.ICableTrayType
    {
        public CableTrayType(Autodesk.Revit.DB.Electrical.CableTrayType cableTrayType)
            : base(cableTrayType)
        {
        }

        protected CableTrayType()
            : base((DB.MEPCurveType)null)
        {
        }

        public Autodesk.Revit.DB.Electrical.CableTrayType RvtCableTrayType => (Autodesk.Revit.DB.Electrical.CableTrayType)RvtElement;

        public double BendMultiplier
        {
            get { return RvtCableTrayType.BendMultiplier; }
            // The value goes straight to the host element. IsValidBendMultiplier lets a caller
            // test a value first, and like any host change this write needs an open transaction.
            set { RvtCableTrayType.BendMultiplier = value; }
        }

        public bool IsWithFitting => RvtCableTrayType.IsWithFitting;

        /// <summary>
        /// The cast maps by underlying value, so CableTrayShape must keep the host enum's
        /// numbering.
        /// </summary>
        public Core.DB.Electrical.CableTrayShape ShapeType => (Core.DB.Electrical.CableTrayShape)RvtCableTrayType.ShapeType;

        public bool IsValidBendMultiplier(double multiplier) => RvtCableTrayType.IsValidBendMultiplier(multiplier);
    }
}
