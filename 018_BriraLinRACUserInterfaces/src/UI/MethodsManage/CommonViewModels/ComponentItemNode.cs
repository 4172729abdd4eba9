/*
 * Selectable tree node for one component type. Its displayed Name is derived from ComponentType,
 * and it also holds an Sxlx string.
 */
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    public class ComponentItemNode : SelectableTreeNode
    {
        string sxlx;
        ComponentType componentType;
        string lx;

        public string IconSource
        {
            get;
            private set;
        }

        public string Name
        {
            get { return lx; }
            set { lx = value; }
        }

        public ComponentType ComponentType
        {
            get { return componentType; }
            // Name and ComponentType share lx, so setting the type replaces any earlier Name. A
            // Name set afterwards overrides the derived text.
            set { componentType = value; lx = BriraLinComponentTypeUtil.GetComponentTypeCN(componentType); }
        }

        public string Sxlx
        {
            get { return sxlx; }
            set { this.sxlx = value; }
        }
    }
}
