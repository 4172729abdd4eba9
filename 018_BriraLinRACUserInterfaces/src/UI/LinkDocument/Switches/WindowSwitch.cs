using System.Windows;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.UI.LinkDocument;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// Switches between the link-document windows.
    /// </summary>
    public static class WindowSwitch
    {
        /// <summary>
        /// Opens the binding of the linked models.
        /// </summary>
        public static void SwitchBindingManagementOptionsWindow()
        {
            MefContainer.Container.GetExportedValue<BindingManagementWindow>().ShowDialog();
        }

        /// <summary>
        /// Whether the link-document window can show: a project model is open.
        /// </summary>
        public static bool ShowLinkDocAutoEngineer()
        {
            if (MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel != null)
            {
                return true;
            }
            MessageBox.Show("请先打开工程。", "BriraLin", MessageBoxButton.OK, MessageBoxImage.Warning);
            return false;
        }

        /// <summary>
        /// Whether the automatic method's window can show: a project model is open.
        /// </summary>
        public static bool ShowAutoEngineer()
        {
            return ShowLinkDocAutoEngineer();
        }
    }
}
