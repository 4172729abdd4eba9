using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.Upholders
{
    /// <summary>
    /// Writes the edited templates of a component back to the current project's bill method templates.
    /// </summary>
    public static class MethodTemplateDetailManager
    {
        /// <summary>
        /// The templates of the component and property type: one found by Id takes the edited names,
        /// description, condition and default flag; one not found is added. Parameter templates are
        /// those saved under Method.ProjectMethod.
        /// </summary>
        public static void UpdateMethodTemplateDetails(string methodBookId, int componentType, string methodKey, string propType, IList<TemplateBase> templates)
        {
            var model = IoC.Resolve<IRevitModelManager>().CurrentModel;
            if (model == null || model.MethodTemplateManager == null)
                return;

            var type = (ComponentType)componentType;
            var stored = model.MethodTemplateManager.GetQdMethodTemplate(type, propType);
            var component = IoC.Resolve<IComponentGroupManager>().GetComponent(type);
            foreach (var template in templates)
            {
                var target = stored.FirstOrDefault(t => t.Id == template.Id);
                var isNew = target == null;
                if (isNew)
                    target = new QdMethodTemplate { Id = template.Id, ComponentName = component == null ? template.ComponentName : component.Name, PropType = propType, QdDbName = methodBookId };

                target.Name = template.Name;
                target.Description = template.Description;
                target.JudgeCondition = template.JudgeCondition;
                target.IsDefault = template.IsDefault;
                target.IsParam = methodKey == Method.ProjectMethod;

                if (isNew)
                    model.MethodTemplateManager.AddQdMethodTemplate(target);
            }
        }
    }
}
