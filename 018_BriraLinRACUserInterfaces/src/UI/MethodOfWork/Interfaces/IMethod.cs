using System.Collections.Generic;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Interfaces
{
    /// <summary>
    /// IsQd tells a bill-of-quantities method set apart from the other kind.
    /// </summary>
    public interface IMethod
    {
        IMethodManager MethodManager { get; }

        bool IsQd { get; }

        /// <summary>
        /// This loads the method list that GetMethods then returns.
        /// </summary>
        void Initialize(IList<MethodDataBase> methods);

        IList<MethodDataBase> GetMethods();

        /// <summary>
        /// The component the methods are of.
        /// </summary>
        string ComponentName { get; }

        /// <summary>
        /// The method shown, as it is saved.
        /// </summary>
        BriraLin.RAC.Core.DB.MethodOfWork.MethodInfo Method { get; }
    }
}
