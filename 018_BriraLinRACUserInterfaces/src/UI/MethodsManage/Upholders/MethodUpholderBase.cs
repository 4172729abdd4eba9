using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViews;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.Upholders
{
    /// <summary>
    /// What every method upholder keeps: the component type and method worked on, the method and
    /// parameter lists of the screen, and the chapter and method windows it opens.
    /// </summary>
    public abstract class MethodUpholderBase
    {
        public Method Method { get; protected set; }

        public ComponentType ComponentType { get; set; }

        public IList<TemplateBase> AllParams { get; set; }

        public IMethodManageParent MethodManageParent { get; protected set; }

        protected TemplateMethodsViewModel Methods { get; private set; }

        protected TemplateParamsViewModel Params { get; private set; }

        public void SetMethods(TemplateMethodsViewModel methods)
        {
            Methods = methods;
        }

        public void SetParams(TemplateParamsViewModel parameters)
        {
            Params = parameters;
        }

        public QdChaptersWindow GetQdChaptersWindow()
        {
            return IoC.Resolve<RacQdChaptersWindow>();
        }

        public QdMethodsWindow GetQdMethodsWindow()
        {
            return IoC.Resolve<QdMethodsWindow>();
        }

        public DeChaptersWindow GetDeChaptersWindow()
        {
            return IoC.Resolve<RacDeChaptersWindow>();
        }

        public DeMethodsWindow GetDeMethodsWindow()
        {
            return IoC.Resolve<DeMethodsWindow>();
        }

        /// <summary>
        /// A new template screen item of the stored template's kind (the method's own kind when the
        /// stored one is a bill template).
        /// </summary>
        protected TemplateBase GetTemplateType(However templateType, However method)
        {
            return templateType == However.QuotaMethod || method == However.QuotaMethod ? (TemplateBase)new DeTemplate() : new QdTemplate();
        }

        /// <summary>
        /// Copies the stored template's data into the screen item.
        /// </summary>
        protected void GetDataFromTemplate(TemplateBase template, MethodTemplateDetail detail)
        {
            var stored = detail.Template;
            template.Id = stored.Id;
            template.Name = stored.Name;
            template.ComponentName = stored.ComponentName;
            template.Description = stored.Description;
            template.JudgeCondition = stored.JudgeCondition;
            template.CreatedDate = stored.CreatedDate.ToString("yyyy-MM-dd");
            template.PropType = stored.PropType;
            template.IsDefault = stored.IsDefault;
        }
    }
}
