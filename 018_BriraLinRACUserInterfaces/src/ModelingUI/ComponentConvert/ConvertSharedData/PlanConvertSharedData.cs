using System.IO;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConvertSharedData
{
    /// <summary>
    /// What the mapping screens share: the model being converted.
    /// </summary>
    public class PlanConvertSharedData
    {
        private static readonly PlanConvertSharedData instance = new PlanConvertSharedData();

        public static PlanConvertSharedData Inatance
        {
            get { return instance; }
        }

        /// <summary>
        /// The name of the architectural model in use (its document's, without extension).
        /// </summary>
        public string ArchitecturalModel
        {
            get
            {
                var document = MefContainer.Container.GetExportedValue<IRevitModelManager>().Document;
                return document == null ? string.Empty : Path.GetFileNameWithoutExtension(document.Title);
            }
        }
    }
}
