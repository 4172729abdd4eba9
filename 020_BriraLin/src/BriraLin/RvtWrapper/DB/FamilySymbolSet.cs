/*
 * Wraps a Revit family symbol set, read from the base object's RvtObject, so that enumerating it
 * yields IFamilySymbol wrappers converted from each Revit FamilySymbol through ToAPI.
 */
using BriraLin.RvtWrapper.Core.DB;
using System.Collections;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    public class FamilySymbolSet : APIObject, IFamilySymbolSet
    {
        private DB.FamilySymbolSet RvtFamilySymbolSet => (DB.FamilySymbolSet)RvtObject;

        public IEnumerator GetEnumerator() => RvtFamilySymbolSet.ForwardIterator((DB.FamilySymbol familySymbol) => familySymbol.ToAPI<IFamilySymbol>());
    }
}
