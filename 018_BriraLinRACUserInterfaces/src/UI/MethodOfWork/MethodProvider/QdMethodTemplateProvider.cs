/*
 * Exposes one component's Qd method templates to the UI. It forwards each list, add, remove and
 * reorder call to an IMethodTemplateManager, together with the component name and type it was
 * given. Initialize must run first: until then the manager is null and every forwarding call
 * throws. The MEF export under the "Qd" contract with a NonShared policy gives each importer its
 * own instance, so each instance holds its own component. It also wraps rule-database templates
 * for the model view.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Interfaces;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Models;
using System.Windows.Controls;
using System.Windows;
using System.Collections;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.MethodProvider
{
    /// <summary>
    /// 清单定额模板工作内容提供类，实例中提供清单定额工作内容的各种使用方法
    /// </summary>
    [Export("Qd", typeof(IMethodTemplateProvider))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QdMethodTemplateProvider : IMethodTemplateProvider
    {
        /// <summary>
        /// Set only by Initialize. The name and type below are passed unchanged with every manager
        /// call.
        /// </summary>
        IMethodTemplateManager methodTemplateManager;
        string componentName;
        ComponentType componentType;
 
     
        public IList<MethodTemplateBase> GetMethodTemplates()
        {
            return methodTemplateManager.GetMethodTemplateList(componentName, componentType);
        }

        public void RemoveMethodTemplate(MethodTemplateBase methodTemplate)
        {
            methodTemplateManager.RemoveMethodTemplate(componentName, componentType, methodTemplate);
        }

        public void MoveUpMethodTemplate(MethodTemplateBase methodTemplate)
        {
            methodTemplateManager.MoveUpMethodTemplate(componentName, componentType, methodTemplate);
        }

        public void MoveDownMethodTemplate(MethodTemplateBase methodTemplate)
        {
            methodTemplateManager.MoveDownMethodTemplate(componentName, componentType, methodTemplate);
        }

        public void Initialize(ComponentType componentType, string componentName, IMethodTemplateManager methodTemplateManager)
        {
            this.componentName = componentName;
            this.componentType = componentType;
            this.methodTemplateManager = methodTemplateManager;
        }

        /// <summary>
        /// 添加输入项模板
        /// </summary>
        /// <param name="propertyModel">工作内容模板</param>
        public void AddMethodTemplate(Models.MethodTemplate propertyModel)
        {
            // The template is rebuilt from the model field by field, so properties not copied here
            // never reach the manager.
            MethodTemplateBase methodTemplateInfo = new Core.DB.MethodOfWork.MethodTemplate.Qd.QdMethodTemplate()
            {
                Id = propertyModel.Id,
                Name = propertyModel.Name,
                ComponentName = propertyModel.ComponentName,
                Description = propertyModel.Description,
                JudgeCondition = propertyModel.JudgeCondition,
                CreatedDate = propertyModel.CreatedDate,
                PropType = propertyModel.PropType,
                Ids = propertyModel.Ids,
                IsDefault = propertyModel.IsDefault,
                IsParam = propertyModel.IsParam,
                QdDbName = propertyModel.QdDbName,
            };
            // The entry is filed under the provider's own component, not under the ComponentName
            // copied from the model.
            methodTemplateManager.AddMethodTemplate(componentName, componentType, methodTemplateInfo);
        }

        /// <summary>
        /// Which templates the provider offers; its own component's until the save window switches it
        /// to the model's rule database's.
        /// </summary>
        public MethodTemplateProviderType Type { get; set; }

        /// <summary>
        /// Starts as an empty list, so it is never null unless a caller assigns null.
        /// </summary>
        public IList<IMethodTemplateFromRevitModel> ModelMethodTemplateProvider { get; set; } = new List<IMethodTemplateFromRevitModel>();

        /// <summary>
        /// A rule database's template of the provider's component; null for another component's.
        /// </summary>
        public IMethodTemplateFromRevitModel CreateMethodTemplateFromRevitModel(Core.Core.CalDbManager.Template template)
        {
            // A null template, a template without a MethodTemplate, or one whose ComponentName
            // differs from the name set by Initialize all yield null, so callers must check the
            // result. The name comparison is ordinal and case-sensitive.
            if (template == null || template.MethodTemplate == null || template.MethodTemplate.ComponentName != componentName)
                return null;
            return new MethodTemplateFromRevitModel(template);
        }

        public IMethodTemplateFromRevitModel CreatePlaceHolderMethodTemplateFromRevitModel()
        {
            // Unlike CreateMethodTemplateFromRevitModel, this wraps no template at all and passes
            // null to the same constructor.
            return new MethodTemplateFromRevitModel(null);
        }
    }
}
