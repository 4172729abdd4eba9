using BriraLin.RAC.Core.DB.Component.Defines;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators.Data
{
    public partial class ModelDefineDisplay
    {
        string name;

        ModelDefine modelDefine;

        public ModelDefineDisplay(ModelDefine modelDefine)
        {
            ModelDefine = modelDefine;

            InitSizeProperties();
        }

        void InitSizeProperties()
        {
            // This product's definitions carry no size constraints: the display shows the
            // definition's name, type and the name it is listed under.
            name = ModelDefine.Name;
            Type = ModelDefine.TypeId;
            Category = ModelDefine.Name;
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public ModelDefine ModelDefine
        {
            get
            {
                return modelDefine;
            }
            set
            {
                modelDefine = value;
            }
        }
    }
}
