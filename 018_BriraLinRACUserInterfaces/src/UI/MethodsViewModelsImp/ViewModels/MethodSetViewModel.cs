using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.ViewModels
{
    /// <summary>
    /// A method (做法) a component type's instances can be given, as a node under the type in the method trees: a
    /// bill or quota method template.
    /// </summary>
    public class MethodSetViewModel : SelectableTreeNode
    {
        private MethodTemplateBase methodSetModel;

        public MethodTemplateBase MethodSetModel
        {
            get { return methodSetModel; }
            set
            {
                methodSetModel = value;
                RaisePropertyChanged(() => MethodSetModel);
                RaisePropertyChanged(() => Name);
            }
        }

        public string Name
        {
            get { return methodSetModel == null ? string.Empty : methodSetModel.Name; }
        }
    }
}
