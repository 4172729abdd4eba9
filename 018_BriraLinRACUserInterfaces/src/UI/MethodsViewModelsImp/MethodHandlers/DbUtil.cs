using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers
{
    public static class DbUtil
    {
        /// <summary>
        /// Marks whether the instance has bill quantities: 0 drops its own bill method.
        /// </summary>
        public static void UpdateComponentInstanceQdgclGd(ModelInstance instance, int qdgclGd)
        {
            if (qdgclGd == 0)
            {
                QdInstanceMethodFactory.Instance.RemoveOwnMethod(instance);
            }
        }
    }
}
