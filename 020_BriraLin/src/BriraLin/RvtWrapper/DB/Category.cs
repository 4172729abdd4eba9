using BriraLin.RvtWrapper.Core.DB;
using RvtCategory = Autodesk.Revit.DB.Category;
namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// Exposes a Revit category's id and name through the ICategory interface.
    /// </summary>
    public class Category : APIObject, ICategory
    {
        public Category(Autodesk.Revit.DB.Category category)
            : base(category)
        {
        }

        protected Category()
        {
        }

        public RvtCategory RvtCategory { get; }
        public IElementId Id { get; }
        public string Name { get; }
        public BuiltInCategory BuiltInCategory { get { return (BuiltInCategory)RvtCategory.Id.IntegerValue; } }
    }
}
