using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule
{
    /// <summary>
    /// The model data of another product's model store, which this product does not keep.
    /// </summary>
    public static class RevitModelManagerExtensions
    {
        /// <summary>
        /// Not available here: null, which the measure output tab takes as no outputs.
        /// </summary>
        public static Models.RevitModelData GetActiveRevitModelData(this IRevitModelManager manager)
        {
            return null;
        }
    }
}
