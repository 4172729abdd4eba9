/*
 * Declares a node type that adds nothing to CheckableTreeNode, so all its state and behavior come
 * from the base class.
 */
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers.ViewModels
{
    using BriraLin.RAC.Common;
    using BriraLin.RAC.UserInterfaces.Common;


    public class CopyDefineTNodeViewModel : CheckableTreeNode
    {
        public CopyDefineTNodeViewModel()
        {

        }
      
    }
}
