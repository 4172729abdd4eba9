/*
 * Wraps a Revit category collection. The constructor copies every category into a wrapper list
 * that enumeration reads. The indexers and NewSubcategory instead query the live Revit collection
 * and return a new wrapper on each call.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using RvtCategories = Autodesk.Revit.DB.Categories;
using RvtCategory = Autodesk.Revit.DB.Category;

namespace BriraLin.RvtWrapper.DB
{
    public class Categories : APIObject, ICategories
    {
        readonly IList<ICategory> _list;
        public RvtCategories RevitCategories { get; }

        public Categories(RvtCategories categories)
            : base(categories)
        {
            RevitCategories = categories;
            // The list is built once, so enumeration does not reflect later changes to the Revit
            // collection.
            _list = categories.Select(c => (ICategory)new Category(c)).ToList();
        }

        public ICategory this[BuiltInCategory c] => new Category(RevitCategories.get_Item((Autodesk.Revit.DB.BuiltInCategory)c));

        public ICategory NewSubcategory(ICategory parentCategory, string name)
        {
            // parentCategory must be the concrete Category wrapper, or the cast throws.
            return new Category(RevitCategories.NewSubcategory((RvtCategory)((Category)parentCategory).RvtAPIObject, name));
        }

        public ICategory this[string c] => new Category(RevitCategories.get_Item(c));

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }
}
