using System.Collections.Generic;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.ViewModels;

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

        /// <summary>
        /// The number of the component type (ModelInstance.ComponentTypeId).
        /// </summary>
        public string ComponentTypeId { get; private set; }

        /// <summary>
        /// The node of a component type (its number as text) with the methods its instances can be given; it shows
        /// the name of the type's component class.
        /// </summary>
        public ComponentTypeNode(string componentTypeId, IEnumerable<MethodSetViewModel> methodSets)
        {
            ComponentTypeId = componentTypeId;
            int type;
            var componentClass = int.TryParse(componentTypeId, out type)
                ? Singleton<IComponentGroupManager>.Instance.GetComponent((ComponentType)type)
                : null;
            strComponentTypeName = componentClass == null ? componentTypeId : componentClass.Name;
            foreach (var methodSet in methodSets)
            {
                Children.Add(methodSet);
            }
        }
    }    
}
