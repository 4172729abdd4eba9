using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Impl.DataManager.RevitModel
{
    /// <summary>
    /// The categories of a model's elements, each shown at first, and the model's mapping switches,
    /// which start empty (the project data service loads them).
    /// </summary>
    public class ModelCategoryVisibleMapManager
    {
        private readonly IRevitModel _revitModel;

        public ModelCategoryVisibleMapManager(IRevitModel revitModel)
        {
            _revitModel = revitModel;
        }

        public IDictionary<string, bool> GetAllMapSetStatus()
        {
            return new Dictionary<string, bool>();
        }

        public IDictionary<BuiltInCategory, bool> GetAllModelCategory()
        {
            var document = _revitModel.ModelDoc;
            var elements = document == null ? Enumerable.Empty<IElement>() : document.GetAllElements();
            return elements.Where(e => e.Category != null && e.Category.Id != null)
                .Select(e => (BuiltInCategory)e.Category.Id.IntegerValue)
                .Distinct()
                .ToDictionary(c => c, c => true);
        }
    }
}
