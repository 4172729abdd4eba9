/*
 * A confirm dialog that restores default deduction and parameter rules, picking its checkboxes by
 * the current model type. MEF builds a new instance for each import and injects RMDataManage,
 * which must be set before OK is clicked. Two master checkboxes copy their state to the checkboxes
 * under them. OK calls the CalcRule recover methods for bill or ration mode only.
 */
using System.ComponentModel.Composition;
using System.Windows;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Views
{
    /// <summary>
    /// RecoveryWindow 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class RecoveryWindow : BimWindowBase
    {
        [Import]
        public IRevitModelManager RMDataManage { set; get; }
        public RecoveryWindow()
        {
            InitializeComponent();
        }

        private void _cbDed_Click(object sender, RoutedEventArgs e)
        {
            // Copies the master deduction state to the bill, ration and deduction-item checkboxes,
            // so all three follow one click.
            this.cbDedBill.IsChecked = this.cbDedRation.IsChecked = this.cbKcDed.IsChecked = this.cbDed.IsChecked;
        }

        private void _cbParam_Click(object sender, RoutedEventArgs e)
        {
            // Copies the master parameter state to the bill and ration parameter checkboxes.
            this.cbParamBill.IsChecked = this.cbParamRation.IsChecked = this.cbParam.IsChecked;
        }


        private void _btQueDing_Click(object sender, RoutedEventArgs e)
        {
            // In bill mode the three deduction checkboxes and the two parameter checkboxes each
            // drive one recovery call for their own mode.
            if (RMDataManage.IsCleModel())    //清单
            {
                CalcRule.RecoverQdDeduction(Mode.Bill, (bool)this.cbDedBill.IsChecked);
                CalcRule.RecoverQdDeduction(Mode.Ration, (bool)this.cbDedRation.IsChecked);
                CalcRule.RecoverQdDeduction(Mode.BillDeduct, (bool)this.cbKcDed.IsChecked);

                CalcRule.RecoverQdParam(Mode.Bill, (bool)this.cbParamBill.IsChecked);
                CalcRule.RecoverQdParam(Mode.Ration, (bool)this.cbParamRation.IsChecked);

                this.DialogResult = true;
                this.Close();
            }
            else if(RMDataManage.IsRationModel()) //定额
            {
                // In ration mode only the two master checkboxes are read, one for deductions and
                // one for parameters.
                CalcRule.RecoverDeDeduction(Mode.RationDeduct, (bool)this.cbDed.IsChecked);
                CalcRule.RecoverDeParam(Mode.RationParam, (bool)this.cbParam.IsChecked);

                this.DialogResult = true;
                this.Close();
            }
        }
        /// <summary>
        /// When the model is neither bill nor ration, OK does nothing and the window stays open;
        /// Cancel is then the way out, reporting false.
        /// </summary>
        private void _btQuXiao_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

    }
}
