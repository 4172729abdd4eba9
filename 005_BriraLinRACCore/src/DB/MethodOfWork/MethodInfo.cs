using System;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;

namespace BriraLin.RAC.Core.DB.MethodOfWork
{
    /// <summary>
    /// A component's method as it is saved as a template: its names, times, the template it is made from
    /// and the rule data file it goes with.
    /// </summary>
    public class MethodInfo
    {
        public string ComponentName { get; set; }

        public string MethodName { get; set; }

        public string Description { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime EditTime { get; set; }

        public string TemplateFilePath { get; set; }

        /// <summary>
        /// The template the method is made from; null before one is picked.
        /// </summary>
        public MethodTemplateBase Template { get; set; }

        /// <summary>
        /// What the template is made from; null before it is known.
        /// </summary>
        public MethodTemplateType TemplateType { get; set; }

        public MethodTemplateType GetTemplateTypeBase()
        {
            return TemplateType ?? MethodTemplateType.Undefine;
        }

        /// <summary>
        /// Makes the method's template from the picked one: none picked (or NoTemplate) uses no template.
        /// </summary>
        public void CreateTemplateFromMethodTemplate(MethodTemplateBase template)
        {
            Template = template;
            if (template == null || template == MethodTemplateBase.NoTemplate)
                TemplateType = MethodTemplateType.NotUsedTemplate;
            else if (TemplateType == null || TemplateType == MethodTemplateType.Undefine)
                TemplateType = MethodTemplateType.RevitModelTemplate;
        }
    }
}
