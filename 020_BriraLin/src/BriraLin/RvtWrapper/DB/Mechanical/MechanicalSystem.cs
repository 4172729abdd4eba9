/*
 * Extends the MEP system wrapper with host mechanical system members. Flow, pressure, connectivity
 * and the duct network are all read through the element held by the base wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB.Mechanical
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host MechanicalSystem and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Mechanical.MechanicalSystem), typeof(Core.DB.Mechanical.IMechanicalSystem), typeof(MechanicalSystem))]
    public class MechanicalSystem : BriraLin.RvtWrapper.DB.MEPSystem, Core.DB.Mechanical.IMechanicalSystem
    {
        public MechanicalSystem(Autodesk.Revit.DB.Mechanical.MechanicalSystem mechanicalSystem)
            : base(mechanicalSystem)
        {
        }

        protected MechanicalSystem()
            : base((DB.MEPSystem)null)
        {
        }

        /// <summary>
        /// Casts the element held by the base wrapper, so it throws InvalidCastException when that
        /// element is only a plain MEPSystem.
        /// </summary>
        public Autodesk.Revit.DB.Mechanical.MechanicalSystem RvtMechanicalSystem => (Autodesk.Revit.DB.Mechanical.MechanicalSystem)RvtElement;

        public IElementSet DuctNetwork => Utils.Wrap<IElementSet>(RvtMechanicalSystem.DuctNetwork);

        public double Flow => RvtMechanicalSystem.Flow;

        public bool IsWellConnected => RvtMechanicalSystem.IsWellConnected;

        public double StaticPressure => RvtMechanicalSystem.StaticPressure;

        /// <summary>
        /// Numeric enum cast: the host value's underlying number is kept, with no check that a
        /// wrapper member with that number exists.
        /// </summary>
        public Core.DB.Mechanical.DuctSystemType SystemType => (Core.DB.Mechanical.DuctSystemType)RvtMechanicalSystem.SystemType;

        public bool IsPressureDropServerMissing() => RvtMechanicalSystem.IsPressureDropServerMissing();
    }
}
