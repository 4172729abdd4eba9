/*
 * A quota row under a bill template item. Its only own state is its number text, kept in a private
 * field behind the overridden NumberText.
 */
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels
{
    public class QdDeTemplateItem : TemplateItemBase
    {
        private string _qdNumberText;

        public override string NumberText
        {
            get { return _qdNumberText; }
            set { _qdNumberText = value; }
        }

        public QdDeTemplateItem()
        {
        }
    }
}
