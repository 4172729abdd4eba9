using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators.Data
{
    /// <summary>
    /// A definition offered by a creator window before it is in the model: its name, component
    /// type and the kind it is listed under (墙, 幕墙, 天花板 …).
    /// </summary>
    public partial class ModelDefineDisplay
    {
        public ModelDefineDisplay()
        {
        }

        public ModelDefineDisplay(ComponentType type, string name, string category)
        {
            this.name = name;
            Type = type;
            Category = category;
        }

        public ModelDefineDisplay(ComponentDefine define)
        {
            name = define.Name;
            Type = define.TypeId;
            Category = define.Name;
        }

        public ComponentType Type { get; set; }

        public string Category { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
