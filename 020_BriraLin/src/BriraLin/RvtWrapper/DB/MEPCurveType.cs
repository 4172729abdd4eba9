/*
 * Wraps a Revit MEP curve type. It exposes the roughness value and the routing preference manager.
 * It also exposes the fitting family symbols used for cross, elbow, multi-shape transition, tap,
 * tee, transition and union joints. Every fitting property wraps the host symbol on read and
 * unwraps the wrapper on write, so a value read from one type can be assigned to another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host MEPCurveType and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.MEPCurveType), typeof(IMEPCurveType), typeof(MEPCurveType))]
    public class MEPCurveType : HostObjAttributes, IMEPCurveType
    {
        public MEPCurveType(DB.MEPCurveType mEPCurveType)
            : base(mEPCurveType)
        {
        }

        protected MEPCurveType()
            : base((DB.HostObjAttributes)null)
        {
        }

        public DB.MEPCurveType RvtMEPCurveType => (DB.MEPCurveType)RvtElement;

        /// <summary>
        /// All fitting properties follow this pattern. A read wraps whatever symbol the host
        /// currently holds.
        /// </summary>
        public IFamilySymbol Cross
        {
            get { return Utils.Wrap<IFamilySymbol>(RvtMEPCurveType.Cross); }
            // A value that does not map to a host FamilySymbol is passed to the host setter as
            // null.
            set { RvtMEPCurveType.Cross = Convert.getRevitObject(value) as DB.FamilySymbol; }
        }

        public IFamilySymbol Elbow
        {
            get { return Utils.Wrap<IFamilySymbol>(RvtMEPCurveType.Elbow); }
            set { RvtMEPCurveType.Elbow = Convert.getRevitObject(value) as DB.FamilySymbol; }
        }

        public IFamilySymbol MultiShapeTransition
        {
            get { return Utils.Wrap<IFamilySymbol>(RvtMEPCurveType.MultiShapeTransition); }
            set { RvtMEPCurveType.MultiShapeTransition = Convert.getRevitObject(value) as DB.FamilySymbol; }
        }

        public double Roughness
        {
            get { return RvtMEPCurveType.Roughness; }
            set { RvtMEPCurveType.Roughness = value; }
        }

        /// <summary>
        /// Read-only. The host's routing preference manager is wrapped fresh on each access.
        /// </summary>
        public IRoutingPreferenceManager RoutingPreferenceManager => Utils.Wrap<IRoutingPreferenceManager>(RvtMEPCurveType.RoutingPreferenceManager);

        public IFamilySymbol Tap
        {
            get { return Utils.Wrap<IFamilySymbol>(RvtMEPCurveType.Tap); }
            set { RvtMEPCurveType.Tap = Convert.getRevitObject(value) as DB.FamilySymbol; }
        }

        public IFamilySymbol Tee
        {
            get { return Utils.Wrap<IFamilySymbol>(RvtMEPCurveType.Tee); }
            set { RvtMEPCurveType.Tee = Convert.getRevitObject(value) as DB.FamilySymbol; }
        }

        public IFamilySymbol Transition
        {
            get { return Utils.Wrap<IFamilySymbol>(RvtMEPCurveType.Transition); }
            set { RvtMEPCurveType.Transition = Convert.getRevitObject(value) as DB.FamilySymbol; }
        }

        public IFamilySymbol Union
        {
            get { return Utils.Wrap<IFamilySymbol>(RvtMEPCurveType.Union); }
            set { RvtMEPCurveType.Union = Convert.getRevitObject(value) as DB.FamilySymbol; }
        }
    }
}
