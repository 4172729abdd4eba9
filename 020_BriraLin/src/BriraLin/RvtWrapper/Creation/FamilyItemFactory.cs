/*
 * Wraps Revit's family item factory so family-document forms can be created through the wrapper
 * interfaces, while the detail curve, model curve, text note and instance creation comes from
 * ItemFactoryBase. The base class stores the one Revit factory, and this class downcasts it when
 * it needs a family-only call.
 */
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using System.Runtime.CompilerServices;
using RvtFamilyItemFactory = Autodesk.Revit.Creation.FamilyItemFactory;

namespace BriraLin.RvtWrapper.Creation
{
    class FamilyItemFactory : ItemFactoryBase, IFamilyItemFactory
    {
        /// <summary>
        /// The downcast holds because the only constructor accepts a Revit family factory and
        /// passes it to the base.
        /// </summary>
        internal RvtFamilyItemFactory RvtFamilyFactory
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return ( RvtFamilyItemFactory )base.RvtItemFactoryBase; }
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        internal FamilyItemFactory( RvtFamilyItemFactory familyFactory )
            : base( familyFactory )
        { }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public IForm NewFormByCap( bool isSolid, IReferenceArray profile )
        {
            // If the profile is null or comes from another IReferenceArray implementation, the
            // method returns null and never calls Revit.
            DB.ReferenceArray refArray = profile as DB.ReferenceArray;
            return refArray != null ? Utils.Wrap<IForm>( this.RvtFamilyFactory.NewFormByCap( isSolid, refArray.RvtReferenceArray ) ) : null;
        }
    }
}
