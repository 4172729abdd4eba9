using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels.TreeNode;

namespace BriraLin.RAC.Core.Bcf.v1.RevitModel
{
    /// <summary>
    /// A component as the model pane's tree shows it: its node (with its check box) and its document.
    /// </summary>
    public class NeoObject
    {
        public NeoObject(ModelTreeNode node, Document document)
        {
            NeoTreeNode = node;
            Document = document;
        }

        public ModelTreeNode NeoTreeNode { get; private set; }

        public Document Document { get; private set; }
    }
}
