using System.Collections;
using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;
using RvtCategories = Autodesk.Revit.DB.Categories;
using RvtCategory = Autodesk.Revit.DB.Category;

namespace BriraLin.RvtWrapper.DB
{
    public class Categories : APIObject, ICategories
    {
        readonly IList<ICategory> _list;
        public RvtCategories RevitCategories { get; }

        /// <summary>
        /// Each lookup builds a new Category wrapper, so two lookups of the same category give
        /// distinct wrapper instances.
        /// </summary>
        public ICategory this[BuiltInCategory c] => new Category(((RvtCategories)APIObject)[(Autodesk.Revit.DB.BuiltInCategory)c]);

        public ICategory NewSubcategory(ICategory c, string d)
        {
            return new Category(((RvtCategories)APIObject).NewSubcategory((RvtCategory)((Category)c).APIObject, d));
        }

        public ICategory this[string c] => new Category(((RvtCategories)APIObject)[c]);

        /// <summary>
        /// Enumeration walks the wrapper's own list rather than the underlying Revit categories.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }
}
