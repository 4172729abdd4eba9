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

        /// <summary>
        /// Whether the row is new.
        /// </summary>
        public MethodCommon.UserControls.DeState State { get; set; }

        /// <summary>
        /// The row's quantity expression.
        /// </summary>
        public MethodCommon.UserControls.ViewModels.ChildViewModels.NumericExpressionInfoViewModel NumericExpressionInfo { get; set; }
            = new MethodCommon.UserControls.ViewModels.ChildViewModels.NumericExpressionInfoViewModel();

        private string _code;

        /// <summary>
        /// The row's quota code.
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; RaisePropertyChanged("Code"); }
        }

        /// <summary>
        /// Announces the row's unit changed.
        /// </summary>
        public void QuantityUnitChange()
        {
            RaisePropertyChanged("Unit");
        }

        /// <summary>
        /// The row's code: its expression's code when one is set, else its number.
        /// </summary>
        public void ComputerCode()
        {
            Code = NumericExpressionInfo != null && !string.IsNullOrEmpty(NumericExpressionInfo.Code) ? NumericExpressionInfo.Code : NumberText;
        }

        /// <summary>
        /// A template's quota rows carry no prices in this product: there is no total to work out.
        /// </summary>
        public void ComputerTotalPrice()
        {
        }

        public DeTemplateItem()
        {
        }
    }
}
