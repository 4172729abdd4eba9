/*
 * Declares lookups of family name classes: all of them, only the split ones, or one by its
 * FamilyNameType, plus a call that replaces the split set with a given list.
 */
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.FamilyName;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.ModelMappingManager
{
    public interface IFamilyNameClassManager
    {
        IList<FamilyNameClass> GetAllClasses();
        IList<FamilyNameClass> GetAllSplitClasses();
        FamilyNameClass GetFamilyNameClass(FamilyNameType type);
        void ReSetSplitClasses(IList<FamilyNameClass> list);
    }
}
