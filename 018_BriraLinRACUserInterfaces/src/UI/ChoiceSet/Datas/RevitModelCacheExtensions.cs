using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Datas
{
    /// <summary>
    /// A project model with its Revit document.
    /// </summary>
    public class RevitModelCache
    {
        public RevitModelCache(IRevitModel model)
        {
            Model = model;
            var document = model.ModelDoc as BriraLin.RvtWrapper.DB.Document;
            RevitDocument = document == null ? null : document.RvtDocument;
        }

        public IRevitModel Model { get; private set; }

        public Document RevitDocument { get; private set; }
    }

    public static class RevitModelCacheExtensions
    {
        /// <summary>
        /// The project models the manager keeps, with their documents.
        /// </summary>
        public static IList<RevitModelCache> RevitModelCaches(this IRevitModelManager manager)
        {
            return manager.RevitModels.Where(m => m != null).Select(m => new RevitModelCache(m)).ToList();
        }

        /// <summary>
        /// The project models of a (closed) document are dropped.
        /// </summary>
        public static void Remove(this IRevitModelManager manager, Document document)
        {
            foreach (var model in manager.RevitModelCaches().Where(c => ReferenceEquals(c.RevitDocument, document)).Select(c => c.Model).ToList())
            {
                manager.RevitModels.Remove(model);
            }
        }
    }
}
