/*
 * Previewer that behaves like DeDefineMethodPreviewer for a ComponentDefine, with IsModel false,
 * and skips same-type loading when the define uses a Dyncbom template.
 */
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers
{
    public class DeParamMethodPreviewer : DeDefineMethodPreviewer
    {
        protected override bool IsModel { get { return false; } }

        public DeParamMethodPreviewer(ComponentDefine componentDefine) : base(componentDefine)
        {
        }

        public override void LoadSameTypeMethodDatas()
        {
            var cd = ComponentDefine;
            // ComponentDefine must not be null here; for Dyncbom the base loading never runs,
            // matching the empty result DeInstanceMethodHandler.LoadMethodDatas gives for Dyncbom.
            if (cd.TemplateType == TemplateType.Dyncbom)
                return;
            base.LoadSameTypeMethodDatas();
        }
    }
}
