using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Utility
{
    /// <summary>
    /// Turns an output row's names and readable rule into what is saved.
    /// </summary>
    public static class OutputVolumeTranslateServicecs
    {
        /// <summary>
        /// The short code of a quantity's name: the name without blanks.
        /// </summary>
        public static string GetAbbreviationCode(string name)
        {
            return name == null ? null : name.Replace(" ", string.Empty);
        }

        /// <summary>
        /// Hands the row's readable rule to the saved output as its calculation rule and its
        /// converted one.
        /// </summary>
        public static void Bubble(ComponentType type, string readableRule, DispatchData data)
        {
            data.ProjOutputCalcRule = readableRule;
            data.ConvertedProjOutputCalcRule = readableRule;
        }
    }
}
