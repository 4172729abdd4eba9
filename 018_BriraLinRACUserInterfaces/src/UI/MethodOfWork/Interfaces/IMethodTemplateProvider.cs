using System.Collections.Generic;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Models;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Interfaces
{
    /// <summary>
    /// 工法模板集提供器
    /// </summary>
    public interface IMethodTemplateProvider
    {
        /// <summary>
        /// 获取工法模板集
        /// </summary>
        IList<MethodTemplateBase> GetMethodTemplates();

        /// <summary>
        /// Remove and the two Move methods change the order of the list returned by
        /// GetMethodTemplates.
        /// </summary>
        void RemoveMethodTemplate(MethodTemplateBase methodTemplateBase);

        void MoveUpMethodTemplate(MethodTemplateBase methodTemplateBase);

        void MoveDownMethodTemplate(MethodTemplateBase methodTemplateBase);

        /// <summary>
        /// This binds the provider to a component type, a component name, and a template manager.
        /// </summary>
        void Initialize(ComponentType componentType, string componentName, IMethodTemplateManager methodTemplateManager);

        void AddMethodTemplate(MethodTemplate methodTemplate);

        /// <summary>
        /// Which templates the provider offers.
        /// </summary>
        MethodTemplateProviderType Type { get; set; }

        /// <summary>
        /// The rule database's templates offered for the model, one entry for each.
        /// </summary>
        IList<IMethodTemplateFromRevitModel> ModelMethodTemplateProvider { get; set; }

        /// <summary>
        /// The entry for a rule database's template; null when the template can't be offered.
        /// </summary>
        IMethodTemplateFromRevitModel CreateMethodTemplateFromRevitModel(BriraLin.RAC.Core.Core.CalDbManager.Template template);

        /// <summary>
        /// An entry standing for a template that can't be offered.
        /// </summary>
        IMethodTemplateFromRevitModel CreatePlaceHolderMethodTemplateFromRevitModel();
    }
}
