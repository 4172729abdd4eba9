/*
 * Reads the selection state of a two-level component tree. Only the first selected root counts,
 * and GetSelectedNode also takes that root's first selected child. Overloads for ComponentTreeNode
 * and ParamTreeNode lists return the selected root's type or name, giving 0 or null when nothing
 * is selected. IsParentNode tells whether a node has any ComponentTreeNode children.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    public static class ComponentTreeHelper
    {
        public static ComponentTreeNode GetSelectedNode(IList<ComponentTreeNode> rootNodes)
        {
            var catNode = rootNodes.FirstOrDefault(n => n.IsSelected);
            if (catNode == null) return null;
            // Cast is lazy, so it throws only if a child scanned before the first selected one is
            // not a ComponentTreeNode. The result is null when no child is selected.
            var nameNode = catNode.Children.Cast<ComponentTreeNode>().FirstOrDefault(n => n.IsSelected);

            return nameNode;
        }

        public static ComponentType GetSelectedTypeId(IList<ComponentTreeNode> rootNodes)
        {
            var catNode = rootNodes.FirstOrDefault(n => n.IsSelected) as ComponentTreeNode;
            // 0 is the default ComponentType and stands for "no selection".
            if (catNode == null)
                return 0;

            return catNode.TypeID;
        }

        public static string GetMaterialName(IList<ComponentTreeNode> rootNodes)
        {
            var catNode = rootNodes.FirstOrDefault(n => n.IsSelected) as ComponentTreeNode;
            if (catNode == null)
                return null;

            return catNode.NodeName;
        }

        public static string GetPositionName(IList<ComponentTreeNode> rootNodes)
        {
            var catNode = rootNodes.FirstOrDefault(n => n.IsSelected);
            return catNode != null ? catNode.NodeName : null;
        }

        public static ComponentType GetSelectedTypeId(IList<ParamTreeNode> rootNodes)
        {
            // A selected root that is not a ComponentTreeNode gives 0, just as no selection does.
            var catNode = rootNodes.FirstOrDefault(n => n.IsSelected) as ComponentTreeNode;
            if (catNode == null)
                return 0;

            return catNode.TypeID;
        }
        public static string GetMaterialName(IList<ParamTreeNode> rootNodes)
        {
            // A selected ParamTreeNode that is not a ComponentTreeNode gives null here.
            var catNode = rootNodes.FirstOrDefault(n => n.IsSelected) as ComponentTreeNode;
            if (catNode == null)
                return null;
            return catNode.NodeName;
        }
        public static string GetPositionName(IList<ParamTreeNode> rootNodes)
        {
            // No cast is made here, so any selected ParamTreeNode yields its NodeName.
            var catNode = rootNodes.FirstOrDefault(n => n.IsSelected);
            return catNode != null ? catNode.NodeName : null;
        }

        public static bool IsParentNode(ComponentTreeNode node)
        {
            bool returnvalue = false;

            // A null Children gives false, but a null node throws.
            if(node.Children !=null)
            foreach (var item in node.Children)
            {
                // Children of other types do not make the node a parent.
                if (item is ComponentTreeNode)
                {
                    returnvalue = true;
                    break;
                }
            }

            return returnvalue;

        }
    }
}
