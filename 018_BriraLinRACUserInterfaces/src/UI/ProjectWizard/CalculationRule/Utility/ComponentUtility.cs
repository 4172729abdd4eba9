using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Utility
{
    /// <summary>
    /// Component helpers of the output screen.
    /// </summary>
    public static class ComponentUtility
    {
        /// <summary>
        /// Loads the type's calculators: this product loads them with the project, so there is
        /// nothing more to load.
        /// </summary>
        public static void LoadCalcu(ComponentType type)
        {
        }
    }
}
