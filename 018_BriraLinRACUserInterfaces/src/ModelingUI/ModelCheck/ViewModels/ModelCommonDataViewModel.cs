using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.ViewModels
{
    /// <summary>
    /// A node of the window's component-type tree view.
    /// </summary>
    public class ModelCommonDataViewModel : CheckableTreeNode
    {
    }
}
