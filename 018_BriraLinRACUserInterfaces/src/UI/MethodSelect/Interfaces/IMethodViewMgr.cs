using System.Collections.Generic;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;

namespace BriraLin.RAC.UserInterfaces.UI.MethodSelect.Interfaces
{
    public interface IMethodViewMgr
    {
        /// <summary>
        /// This can only be set, and it must be set before Analysis uses it.
        /// </summary>
        IMethodTemplateManager MethodTemplateManager { set; }

        /// <summary>
        /// This groups template views under string keys.
        /// </summary>
        Dictionary<string, List<IMethodTemplateView>> Analysis();

        /// <summary>
        /// 得到当前构件类型的默认的构件名称
        /// </summary>
        /// <param name="type">构件类型</param>
        /// <returns>构件名称</returns>
        string GetDefaultComponentName(ComponentType type);

        /// <summary>
        /// SetUp and SetDown move a template one position in the order.
        /// </summary>
        void SetUp(MethodTemplateBase template);

        void SetDown(MethodTemplateBase template);

        void Delete(MethodTemplateBase template);

        /// <summary>
        /// The view of an empty method, for a component type whose library has none.
        /// </summary>
        IMethodTemplateView CreateCommonMethodViewModel();
    }
}
