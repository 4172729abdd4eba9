/*
 * Wraps a Revit category set and inserts categories into it; the attribute maps this wrapper to
 * its Revit type and interface.
 */
using BriraLin.RvtWrapper.Core.DB;
using RvtCategorySet = Autodesk.Revit.DB.CategorySet;
using RvtCategory = Autodesk.Revit.DB.Category;

namespace BriraLin.RvtWrapper.DB
{
    [Mappings.WrapperMapping(typeof(RvtCategorySet), typeof(ICategorySet), typeof(CategorySet))]
    public class CategorySet : APIObject, ICategorySet
    {
        public RvtCategorySet RevitCategories => (RvtCategorySet)RvtAPIObject;

        public bool Insert(ICategory category)
        {
            // Only the Category wrapper is accepted. Any other ICategory makes this cast throw.
            var rvtCategory = ((Category)category).RvtAPIObject as RvtCategory;
            return RevitCategories.Insert(rvtCategory);
        }
        
    }
}
