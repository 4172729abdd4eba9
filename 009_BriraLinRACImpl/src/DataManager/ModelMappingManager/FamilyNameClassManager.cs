/*
 * Keeps a list of family name classes and marks a subset of them as usable for identification
 * through their CanIdentify flag. GetAllClasses returns the live list, so entries are added
 * through it. The other reads filter on the flag, and ReSetSplitClasses replaces the marked subset
 * by matching on family name type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.ModelMappingManager;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.FamilyName;

namespace BriraLin.RAC.Impl.DataManager.ModelMappingManager
{
    [Export(typeof(IFamilyNameClassManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class FamilyNameClassManager : IFamilyNameClassManager
    {
        readonly IList<FamilyNameClass> familyNameClasses;

        public FamilyNameClassManager()
        {
            familyNameClasses = new List<FamilyNameClass>();
        }

        public IList<FamilyNameClass> GetAllClasses()
        {
            return familyNameClasses;
        }

        /// <summary>
        /// Builds a new list, so later flag changes do not alter a result already returned.
        /// </summary>
        public IList<FamilyNameClass> GetAllSplitClasses()
        {
            return (from c in familyNameClasses
                    where c.CanIdentify
                    select c).ToList();
        }

        /// <summary>
        /// Gives the first class of that type whose flag is set, or null when there is none.
        /// </summary>
        public FamilyNameClass GetFamilyNameClass(FamilyNameType c)
        {
            return (from e in familyNameClasses
                    where e.FamilyNameType == c && e.CanIdentify
                    select e).FirstOrDefault();
        }

        /// <summary>
        /// Every flag is cleared first, so any type missing from classes ends up unmarked.
        /// </summary>
        public void ReSetSplitClasses(IList<FamilyNameClass> classes)
        {
            (from c in familyNameClasses
             where c.CanIdentify
             select c).ToList().ForEach(delegate (FamilyNameClass c)
             {
                 c.CanIdentify = false;
             });
            foreach (FamilyNameClass current in classes)
            {
                FamilyNameClass c = null;
                // SingleOrDefault throws when two stored classes share a type; the catch leaves c
                // null, so that type stays unmarked. For example, with stored A, B, B and classes
                // A, B, only A gets marked.
                try
                {
                    c = (from ello in familyNameClasses
                         where ello.FamilyNameType == current.FamilyNameType
                         select ello).SingleOrDefault();
                }
                catch (Exception exception)
                {
                    exception.ToString();
                }
                // Types with no stored match are skipped, and the passed objects themselves are
                // not changed.
                if (c != null)
                {
                    c.CanIdentify = true;
                }
            }
        }
    }
}
