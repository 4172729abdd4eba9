/*
 * Selectable tree node with a display name and an icon path. The icon path can be read from
 * outside but set only inside the class.
 */
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    public class ComponentTypeNode : SelectableTreeNode
    {
        string name;
        public string IconSource
        {
            get;
            private set;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
	
    }
}
