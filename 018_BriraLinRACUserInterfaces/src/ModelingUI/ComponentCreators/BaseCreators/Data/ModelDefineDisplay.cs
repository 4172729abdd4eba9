using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators.BaseCreatorViews;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators.Data
{
    public class ModelDefineDisplay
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
            // Width and height come from the symbol's related compare constraints, resolved
            // against design data from the curve window or, if that is null, the face window.
            var widthPro = new PredefinedProperty {
                                                      Name = "width",
                                                      Value = ComponentLayoutUtils.GetXOfSymbol(
                                                              (ModelDefine.GetRelateConstraint(
                                                                               "Converse_950b9a23-4397-4d2b-b34c-00d23b9916fb")
                                                                          .Condition as CompareConstraint)
                                                                  .PredefinedProperye.Value,
                                                              CurveCompomentCreatorView.DsgnData ??
                                                              FaceCompomentCreatorView.DsgnData),
                                                      Path = "Configuration..宽度"
                                                  };

            var heightPro = new PredefinedProperty {
                                                       Name = "height",
                                                       Value = ComponentLayoutUtils.GetYOfSymbol(
                                                               (ModelDefine.GetRelateConstraint(
                                                                                "Converse_4214abfd-d9eb-4929-988f-d029948e517")
                                                                           .Condition as CompareConstraint)
                                                                   .PredefinedProperye.Value,
                                                               CurveCompomentCreatorView.DsgnData ??
                                                               FaceCompomentCreatorView.DsgnData),
                                                       Path = "Configuration..高度"
                                                   };

            // Both values are written back to the definition as strings during construction. The
            // constructor therefore throws if either constraint is missing.
            ModelDefine.Set(widthPro.Name, widthPro.Value.ToString());
            ModelDefine.Set(heightPro.Name, heightPro.Value.ToString());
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
