/*
 * Describes one node of the component list tree: a display name, an image key, a model define and
 * a component type. It derives an icon path from the image key, and AddChild appends nodes to
 * Children.
 */
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Defines;

 
namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.ViewModels
{
    public partial class TreeNodeViewModel:SelectableTreeNode
    {
        private string _name;
        private string _picName;
        private int _i = 0;
        private ModelDefine _instanceDefine;
        private ComponentType _TypeId;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string PicName
        {
            get { return _picName; }
            set { _picName = value; }
        }

        public int i
        {
            get { return _i; }
            set { _i = value; }
        }
        public ModelDefine InstanceDefine
        {
            get { return _instanceDefine; }
            set { _instanceDefine = value; }
        }

        /// <summary>
        /// 该节点所包含属性的的类型编码
        /// </summary>
        public ComponentType TypeId
        {
            get { return _TypeId; }
            set { _TypeId = value; }
        }
        /// <summary>
        /// ShowAsgImg takes priority and turns the image key into a GIF name; for example, key 12
        /// gives Images/12.gif. Otherwise key "-2" selects the list icon, and any other key selects
        /// the blank image.
        /// </summary>
        public string IconSource
        {
            get
            {
                if (ShowAsgImg)
                    return string.Format("/BriraLin.RAC.UserInterface;component/UI/PropertySetter/Views/Images/{0}.gif", _picName);
                else if (_picName == "-2")
                    return "/BriraLin.RAC.UserInterface;component/UI/PropertySetter/Views/Images/list_16.png";
                else
                    return "/BriraLin.RAC.UserInterface;component/UI/PropertySetter/Views/Images/blank.png";

            }
        }

        /// <summary>
        /// 添加子项
        /// </summary>
        /// <param name="child">要添加的节点</param>
        public void AddChild(TreeNodeViewModel child)
        {
            // Appends with no duplicate check and sets no parent link on the child.
            Children.Add(child);
        }
    }
}
