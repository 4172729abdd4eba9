using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Core.RevitModel
{
    public static class RevitModelManagerExtensions
    {
        public static IRevitModel GetActiveRevitModel(this IRevitModelManager manager)
        {
            return manager.ActiveRevitModel;
        }

        /// <summary>
        /// The document of the active model, or null when no model is active.
        /// </summary>
        public static IDocument GetDocument(this IRevitModelManager manager)
        {
            return manager.ActiveRevitModel == null ? null : manager.ActiveRevitModel.ModelDoc;
        }
    }
}
