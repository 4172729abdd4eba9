using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    public static class MethodDataUtil
    {
        /// <summary>
        /// A row of the bill method template.
        /// </summary>
        public static DeclaredMethodData NewMethodData(QdMethodTemplate method)
        {
            return new DeclaredMethodData(method);
        }
    }
}
