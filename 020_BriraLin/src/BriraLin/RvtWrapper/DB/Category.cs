/*
 * Wraps a Revit category; its id, name and built-in category are read from the wrapped object on
 * each access.
 */
using BriraLin.RvtWrapper.Core.DB;
using RvtCategory = Autodesk.Revit.DB.Category;
namespace BriraLin.RvtWrapper.DB
{
    public class Category : APIObject, ICategory
    {
        public Category(Autodesk.Revit.DB.Category category)
            : base(category)
        {
        }

        protected Category()
        {
        }

        public RvtCategory RvtCategory => (RvtCategory)RvtAPIObject;
        public IElementId Id => new ElementId(RvtCategory.Id);
        public string Name => RvtCategory.Name;
        /// <summary>
        /// The id's integer is cast straight to the enum, so an id with no matching member gives an
        /// unnamed value, not an error.
        /// </summary>
        public BuiltInCategory BuiltInCategory => (BuiltInCategory)RvtCategory.Id.IntegerValue;
    }
}
