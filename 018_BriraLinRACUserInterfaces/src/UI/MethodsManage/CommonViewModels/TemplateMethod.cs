using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    /// <summary>
    /// A project bill method template listed for a component of the method manager.
    /// </summary>
    public class TemplateMethod : QdTemplate
    {
        public TemplateMethod(QdMethodTemplate template, MethodComponent component)
        {
            Id = template.Id;
            Name = template.Name;
            ComponentName = template.ComponentName;
            Description = template.Description;
            JudgeCondition = template.JudgeCondition;
            PropType = template.PropType;
            QdDbName = template.QdDbName;
            Component = component;
        }

        /// <summary>
        /// The component the template is listed for.
        /// </summary>
        public MethodComponent Component { get; private set; }
    }
}
