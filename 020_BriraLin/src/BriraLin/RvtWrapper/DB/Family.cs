/*
 * Wraps a host family element and exposes its symbols and category as wrapper types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Family and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Family), typeof(IFamily), typeof(Family))]
    public class Family : Element, IFamily
    {
        public Family(DB.Family family)
            : base(family)
        {
        }

        protected Family()
            : base((DB.Element)null)
        {
        }

        public DB.Family RvtFamily => (DB.Family)RvtElement;

        /// <summary>
        /// Each read casts the host's symbol set to DB.FamilySymbol and wraps every entry into a
        /// new list, so repeated reads build the list again.
        /// </summary>
        public IList<IFamilySymbol> Symbols => RvtFamily.Symbols.Cast<DB.FamilySymbol>().Select(x => Utils.Wrap<IFamilySymbol>(x)).ToList();

        public ICategory FamilyCategory
        {
            get { return Utils.Wrap<ICategory>(RvtFamily.FamilyCategory); }
            // The value is unwrapped with an as cast, so a non-category object is assigned as
            // null.
            set { RvtFamily.FamilyCategory = Convert.getRevitObject(value) as DB.Category; }
        }
    }
}
