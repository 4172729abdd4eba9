using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces
{
    /// <summary>
    /// 只负责分发流程，合理利用接口就好，减少继承
    /// </summary>
    public interface IMethodsProcesser
    {
        /// <summary>
        /// Initialize must come before Load and Save.
        /// </summary>
        void Initialize(IMethodHandler handler, IMethodPreviewer previewer);

        void Load();

        void Save();

        /// <summary>
        /// The method (template) the processer hands to the instances it is assigned to.
        /// </summary>
        MethodTemplateBase MethodSetModel { get; }

        /// <summary>
        /// Makes the instance's method of the method its assignment names, in the project model's method manager.
        /// </summary>
        void DealWithRefProWhenPack(ModelInstance modelInstance);
    }
}
