using System.Collections.Generic;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers
{
    /// <summary>
    /// A bill method template made of one instance's method rows; the checked rows are the ones saved.
    /// </summary>
    public class QdInstanceMethodTemplate : MethodTemplateBase
    {
        private readonly List<MethodDataBase> methodDatas = new List<MethodDataBase>();

        public List<MethodDataBase> MethodDatas
        {
            get { return methodDatas; }
        }
    }
}
