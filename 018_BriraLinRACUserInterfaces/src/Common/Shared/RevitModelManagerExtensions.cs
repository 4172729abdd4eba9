using System.Collections.Generic;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces.Common.Utils
{
    /// <summary>
    /// The project models (005's IRevitModel) of a host document.
    /// </summary>
    public static class RevitModelManagerExtensions
    {
        /// <summary>
        /// The project model the manager keeps for the document; empty when it keeps none.
        /// </summary>
        public static IList<IRevitModel> GetModelList(this IRevitModelManager manager, Document document)
        {
            var models = new List<IRevitModel>();
            var model = document == null ? null : manager.GetRevitModel(new BriraLin.RvtWrapper.DB.Document(document));
            if (model != null)
            {
                models.Add(model);
            }
            return models;
        }
    }
}
