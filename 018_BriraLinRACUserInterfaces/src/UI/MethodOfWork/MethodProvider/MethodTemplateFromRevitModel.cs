using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Interfaces;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.MethodProvider
{
    /// <summary>
    /// A rule database's template offered for the model; without a template it is a place holder.
    /// </summary>
    public class MethodTemplateFromRevitModel : IMethodTemplateFromRevitModel
    {
        public MethodTemplateFromRevitModel(Template template)
        {
            Template = template;
        }

        public Template Template { get; private set; }

        public bool IsExit
        {
            get { return Template != null; }
        }
    }
}
