using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels
{
    /// <summary>
    /// A method a template can take: a method template of the project for a component type.
    /// </summary>
    public class Method
    {
        public string Name { get; set; }

        public MethodType MethodType { get; set; }

        /// <summary>
        /// For a work-quantity method, the method its quantities are calculated by.
        /// </summary>
        public Method CalcMethod { get; set; }

        /// <summary>
        /// The component type the method is for.
        /// </summary>
        public ComponentType Root { get; set; }

        /// <summary>
        /// The key parameter (project) templates are saved under, apart from a component's model
        /// templates.
        /// </summary>
        public const string ProjectMethod = "ProjectMethod";
    }
}
