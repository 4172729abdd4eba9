using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    /// <summary>
    /// A method manager's methods as method rows.
    /// </summary>
    public static class MethodManagerExtensions
    {
        /// <summary>
        /// The bill items in use of the manager's method defines, one row each.
        /// </summary>
        public static IList<MethodDataBase> GetQdMethods(this IMethodManager manager)
        {
            return manager.GetAllMethodDefine(true)
                          .SelectMany(define => define.GetAllUsedMethodItems().OfType<MethodItemQd>())
                          .Select(item => new MethodDataBase { ID = item.Id, ProjectName = item.Name, Unit = item.Unit, NumberText = item.NumberText })
                          .ToList<MethodDataBase>();
        }
    }
}
