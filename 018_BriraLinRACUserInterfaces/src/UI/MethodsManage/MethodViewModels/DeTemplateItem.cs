using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels
{
    /// <summary>
    /// Rate item in a template. NumberText overrides the base and keeps its own backing field, so
    /// it does not share storage with other item types.
    /// </summary>
    public class DeTemplateItem : TemplateItemBase
    {
        private string _qdNumberText;

        public override string NumberText
        {
            get { return _qdNumberText; }
            set { _qdNumberText = value; }
        }

        public DeTemplateItem()
        {
        }
    }
}
