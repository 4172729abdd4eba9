using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.QdDeViewModel
{
    /// <summary>
    /// The templates a bill panel shows after an operation.
    /// </summary>
    public class QdOperaData
    {
        public IList<TemplateBase> Templates { get; private set; }

        public static QdOperaData CreateQdOperaData(IList<TemplateBase> templates)
        {
            return new QdOperaData { Templates = templates ?? new List<TemplateBase>() };
        }
    }
}
