using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Models
{
    /// <summary>
    /// A node in the property tree: the component type, the property name and its property type.
    /// </summary>
    public class PropertyTreeNode : SelectableTreeNode
    {
        private ComponentType type_Id;
        public ComponentType TypeId
        {
            get { return this.type_Id; }
            set { this.type_Id = value; }
        }

        private string name;
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        private string propType;
        public string PropType
        {
            get { return this.propType; }
            set { this.propType = value; }
        }

    }
}
