/*
 * Handles a ComponentDefine and sxlx exactly as DeDefineMethodHandler does, except that IsModel
 * reports false.
 */
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers
{
    public class DeParamMethodHandler : DeDefineMethodHandler
    {
        protected override bool IsModel { get { return false; } }

        public DeParamMethodHandler(ComponentDefine componentDefine, string sxlx)
            : base(componentDefine, sxlx)
        {
        }
    }
}
