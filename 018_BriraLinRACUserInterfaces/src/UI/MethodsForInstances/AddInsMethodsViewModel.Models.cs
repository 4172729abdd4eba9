using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsForInstances
{
    public partial class AddInsMethodsViewModel
    {
        /// <summary>
        /// The methods the instances of a component type (its number as text) can be given: the type's bill and then
        /// quota method templates, of parameter or of graph components, where the method screens keep them.
        /// </summary>
        private IEnumerable<MethodTemplateBase> GetModels(string componentTypeId, bool isParam)
        {
            var componentType = (ComponentType)int.Parse(componentTypeId);
            var models = new List<MethodTemplateBase>(QdInstanceMethodFactory.Instance.GetTemplates(componentType, isParam));
            models.AddRange(DeInstanceMethodFactory.Instance.GetTemplates(componentType, isParam));
            return models;
        }
    }
}
