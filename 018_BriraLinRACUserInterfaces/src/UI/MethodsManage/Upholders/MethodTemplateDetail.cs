using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.Upholders
{
    /// <summary>
    /// A stored method template of the project, with the kind of template screen it opens in.
    /// </summary>
    public class MethodTemplateDetail
    {
        public MethodTemplateDetail(MethodTemplateBase template)
        {
            Template = template;
        }

        public MethodTemplateBase Template { get; private set; }

        /// <summary>
        /// The quota method for a quota template, else the bill method.
        /// </summary>
        public However TemplateType
        {
            get { return Template is DeMethodTemplate ? However.QuotaMethod : However.BillsMethod; }
        }
    }
}
