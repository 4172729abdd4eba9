using System;
using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.QdDeViewModel
{
    /// <summary>
    /// A panel's templates to work out, and where the result goes.
    /// </summary>
    public class CalcDatasMessage
    {
        public IList<TemplateBase> MethodViewModels { get; set; }

        public Action<IList<TemplateBase>> CallBack { get; set; }
    }
}
