/*
 * Wraps a placed family instance. Related elements, its symbol, geometry and sub-component ids
 * come back wrapped, and the facing vector is converted to the wrapper's XYZ. Flips are forwarded
 * to the host, and its bool result is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FamilyInstance and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FamilyInstance), typeof(IFamilyInstance), typeof(FamilyInstance))]
    public class FamilyInstance : Instance, IFamilyInstance
    {
        public FamilyInstance(DB.FamilyInstance familyInstance)
            : base(familyInstance)
        {
        }

        protected FamilyInstance()
            : base((DB.Instance)null)
        {
        }

        /// <summary>
        /// The host object is read through the inherited RvtElement and cast down to the family
        /// instance type.
        /// </summary>
        public DB.FamilyInstance RvtFamilyInstance => (DB.FamilyInstance)RvtElement;

        public IElement Host => Utils.Wrap<IElement>(RvtFamilyInstance.Host);

        public IElement SuperComponent => Utils.Wrap<IElement>(RvtFamilyInstance.SuperComponent);

        public IMEPModel MEPModel => Utils.Wrap<IMEPModel>(RvtFamilyInstance.MEPModel);

        public IFamilySymbol Symbol
        {
            get { return Utils.Wrap<IFamilySymbol>(RvtFamilyInstance.Symbol); }
            set { RvtFamilyInstance.Symbol = Convert.getRevitObject(value) as DB.FamilySymbol; }
        }

        /// <summary>
        /// Both directions cast between the wrapper and host StructuralInstanceUsage enums by
        /// underlying value, so the two must keep matching numbers.
        /// </summary>
        public Core.DB.Structure.StructuralInstanceUsage StructuralUsage
        {
            get { return (Core.DB.Structure.StructuralInstanceUsage)RvtFamilyInstance.StructuralUsage; }
            set { RvtFamilyInstance.StructuralUsage = (Autodesk.Revit.DB.Structure.StructuralInstanceUsage)value; }
        }

        public bool HandFlipped => RvtFamilyInstance.HandFlipped;

        public bool FacingFlipped => RvtFamilyInstance.FacingFlipped;

        public bool CanFlipFacing => RvtFamilyInstance.CanFlipFacing;

        public bool CanFlipHand => RvtFamilyInstance.CanFlipHand;

        /// <summary>
        /// Utils.Convert turns the host vector into the wrapper XYZ value instead of wrapping it.
        /// </summary>
        public XYZ FacingOrientation => Utils.Convert(RvtFamilyInstance.FacingOrientation);

        public IGeometryElement GetOriginalGeometry() => Utils.Wrap<IGeometryElement>(RvtFamilyInstance.GetOriginalGeometry());

        /// <summary>
        /// The options are unwrapped with an as cast, so anything that is not a host DB.Options is
        /// passed as null.
        /// </summary>
        public IGeometryElement GetOriginalGeometry(IOptions options) => Utils.Wrap<IGeometryElement>(RvtFamilyInstance.GetOriginalGeometry(Convert.getRevitObject(options) as DB.Options));

        /// <summary>
        /// The ids are wrapped into a new list on every call.
        /// </summary>
        public ICollection<IElementId> GetSubComponentIds() => RvtFamilyInstance.GetSubComponentIds().Select(x => Utils.Wrap<IElementId>(x)).ToList();

        public bool FlipFacing() => RvtFamilyInstance.FlipFacing();

        public bool FlipHand() => RvtFamilyInstance.FlipHand();
    }
}
