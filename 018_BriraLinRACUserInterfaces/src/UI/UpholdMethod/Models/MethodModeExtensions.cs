namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models
{
    public static class MethodModeExtensions
    {
        /// <summary>
        /// The name a mode has on the screen (the texts of the mode list of BaseUpholdMethodViewModel).
        /// </summary>
        public static string GetStringValue(this MethodMode mode)
        {
            switch (mode)
            {
                case MethodMode.MethodMode_Graph:
                    return ResourceContext.Resources.GetValue("Value_MethodType_Dynamic");
                case MethodMode.MethodMode_Parameter:
                    return ResourceContext.Resources.GetValue("Value_MethodType_Parameter");
                default:
                    return string.Empty;
            }
        }
    }
}
