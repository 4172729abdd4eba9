using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.ViewModels
{
    /// <summary>
    /// Icons of the window's rows.
    /// </summary>
    public static class StyleControlUtility
    {
        /// <summary>
        /// The icon of a component type row; no art per type ships, so every type shows the model
        /// filter icon.
        /// </summary>
        public static string GetImageFromType(ComponentType componentType)
        {
            return "/BriraLin.RAC.UserInterfaces;component/Common/Themes/Images/ModelFilterIcon.png";
        }
    }
}
