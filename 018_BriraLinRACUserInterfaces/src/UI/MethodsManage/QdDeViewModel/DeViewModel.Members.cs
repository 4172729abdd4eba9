/*
 * Command handlers of the quota panel that pass import, export and reset straight to
 * MethodUpholder; importing the current node wraps the panel's component type in a
 * ComponentItemNode.
 */
using System.Collections.ObjectModel;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.QdDeViewModel
{
    public partial class DeViewModel
    {
        /// <summary>
        /// The templates pushed to the panel last.
        /// </summary>
        public ObservableCollection<IVolumeViewModel> VolumeWindows { get; set; }

        /// <summary>
        /// Starts as None, since it is an unset enum.
        /// </summary>
        public EnumMethodStatus MethodStatus { get; set; }

        public void ImportCurrentNodeCommandExecute()
        {
            // Only ComponentType is set on the node passed, so the upholder gets no other node
            // data.
            MethodUpholder.ImportCurrent(new ComponentItemNode { ComponentType = CurrentComponentType });
        }

        public void ImportAllNodesCommandExecute()
        {
            MethodUpholder.ImportAll();
        }

        public void ClearAndImportAllNodesCommandExecute()
        {
            MethodUpholder.ImportAllAfterClear();
        }

        public void ExportCommandExecute()
        {
            MethodUpholder.Export();
        }

        public void ResetCommandExecute()
        {
            MethodUpholder.Reset();
        }
    }
}
