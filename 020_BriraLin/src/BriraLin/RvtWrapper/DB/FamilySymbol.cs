/*
 * Wraps a host family symbol, the type a family instance points to through its Symbol, and exposes
 * its owning family and activation state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FamilySymbol and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FamilySymbol), typeof(IFamilySymbol), typeof(FamilySymbol))]
    public class FamilySymbol : InsertableObject, IFamilySymbol
    {
        public FamilySymbol(DB.FamilySymbol familySymbol)
            : base(familySymbol)
        {
        }

        protected FamilySymbol()
            : base((DB.InsertableObject)null)
        {
        }

        public DB.FamilySymbol RvtFamilySymbol => (DB.FamilySymbol)RvtElement;

        public IFamily Family => Utils.Wrap<IFamily>(RvtFamilySymbol.Family);

        public bool IsActive => RvtFamilySymbol.IsActive;

        /// <summary>
        /// Forwards activation to the host. IsActive then reads the host's state directly, with
        /// nothing cached here.
        /// </summary>
        public void Activate() => RvtFamilySymbol.Activate();
    }
}
