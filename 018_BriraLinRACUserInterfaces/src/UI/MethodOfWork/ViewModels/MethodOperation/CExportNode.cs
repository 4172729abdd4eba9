/*
 * Declares a tree node type that adds no members of its own and takes all of its checkable
 * behaviour from CheckableTreeNode.
 */
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.MethodOperation
{
    public class CExportNode : CheckableTreeNode
    {
    }
}
