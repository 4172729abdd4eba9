using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsForInstances.ViewModels
{
    /// <summary>
    /// Tree node for one component type; the name setter raises change notification so a bound tree
    /// label refreshes.
    /// </summary>
    public class ComponentTypeNode : SelectableTreeNode
    {
        private string strComponentTypeName;

        public string ComponentTypeName
        {
            get { return strComponentTypeName; }
            set { strComponentTypeName = value; RaisePropertyChanged("ComponentTypeName"); }
        }
    }    
}
