using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    /// <summary>
    /// A bill row of a bill method template, for the output it was picked for; saved as the template's items.
    /// </summary>
    public class DeclaredMethodData : MethodDataQd
    {
        public DeclaredMethodData(QdMethodTemplate template)
        {
            Template = template;
            projectName = template.Name;
        }

        public QdMethodTemplate Template { get; private set; }

        public OutputInfo Output { get; set; }

        public IMethodManager CurrentMethodManager { get; set; }

        public new int Number { get; set; }

        public int Index { get; set; }

        public int Order { get; set; }

        /// <summary>
        /// The row's number after its index.
        /// </summary>
        public void GetNumber()
        {
            Number = Index + 1;
        }
    }
}
