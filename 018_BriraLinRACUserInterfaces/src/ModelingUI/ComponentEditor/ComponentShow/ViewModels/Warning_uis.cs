/*
 * Holds a warning for the component display dialog; ShowNullAPlan shows its one fixed prompt
 * through the shared MessageService instance.
 */
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentShow.ViewModels
{
    /// <summary>
    /// 构件显示对话框的提示
    /// </summary>
    public static class Warning_uis
    {
        /// <summary>
        /// 没有选择平面视图时的提示
        /// </summary>
        public static void ShowNullAPlan()
        {
            MessageService.MessageServiceInstance.ShowMessageBox("请选择一个平面视图！");
        }
    }
}
