using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers
{
    /// <summary>
    /// A bill method one may give an instance, by name.
    /// </summary>
    public class MethodDeclare
    {
        public string Name { get; set; }

        public QdMethodTemplate Method { get; set; }
    }
}
