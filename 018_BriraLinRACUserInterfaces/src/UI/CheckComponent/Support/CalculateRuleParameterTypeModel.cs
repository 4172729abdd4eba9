namespace BriraLin.RAC.Modeling.Core
{
    /// <summary>
    /// A calculation rule's parameter pair as the expression editor shows it: where each side's value
    /// is read from (0: a Revit parameter chosen from the menu, otherwise a property of the model).
    /// </summary>
    public class CalculateRuleParameterTypeModel
    {
        public int LeftSelected { get; set; }

        public int RightSelected { get; set; }
    }
}
