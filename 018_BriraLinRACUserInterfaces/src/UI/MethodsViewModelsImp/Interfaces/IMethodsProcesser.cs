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
    }
}
