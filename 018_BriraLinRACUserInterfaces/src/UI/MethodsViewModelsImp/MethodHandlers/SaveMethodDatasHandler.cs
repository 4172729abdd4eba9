using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers
{
    /// <summary>
    /// Saves one checked row into the instance's own bill method.
    /// </summary>
    public static class SaveMethodDatasHandler
    {
        public static bool SaveMethodDataPreview(ModelInstance instance, MethodDataBase methodData, bool save)
        {
            return SaveMethodDataInstance(instance, methodData, save);
        }

        /// <summary>
        /// Adds the row's bill item to the instance's own method (made when it has none); true when added.
        /// </summary>
        public static bool SaveMethodDataInstance(ModelInstance instance, MethodDataBase methodData, bool save)
        {
            var row = methodData as MethodDataQd;
            if (!save || row == null || row.MethodItem == null)
            {
                return false;
            }
            var factory = QdInstanceMethodFactory.Instance;
            var method = factory.Methods.GetMethodInstance(instance.Guid, false);
            if (method == null)
            {
                method = factory.NewOwnMethod(instance);
                factory.Methods.AddMethodInstance(method, false);
            }
            if (method.GetAllUsedMethodItems().Contains(row.MethodItem))
            {
                return false;
            }
            method.AddMethodItem(row.MethodItem);
            return true;
        }
    }
}
