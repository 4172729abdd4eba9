namespace BriraLin.RAC.UserInterfaces.Common.Properties
{
    /// <summary>Texts of the component check window.</summary>
    public static class Resources
    {
        public static string FormulaInputError
        {
            get { return "公式输入错误"; }
        }
    }
}
