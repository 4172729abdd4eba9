using BriraLin.Framework;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    /// <summary>
    /// Resolves a service from the add-in's container.
    /// </summary>
    public static class IoC
    {
        public static T Resolve<T>()
        {
            return MefContainer.Container.GetExportedValue<T>();
        }
    }
}
