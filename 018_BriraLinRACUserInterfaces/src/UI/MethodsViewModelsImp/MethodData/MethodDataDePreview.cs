/*
 * Supplies two row variants: a preview row built from a MethodItemDe through MethodDataDe's
 * constructor, and a blank row with no source item. The preview row hides the edit control again
 * and lets the number, code, unit and assign conversion be set freely, announcing each change
 * except the name. The blank row only stores values and raises no notifications.
 */
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using System.Windows;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    /// <summary>
    /// 黑色是已选择 绿色为未选择
    /// </summary>
    public class MethodDataDePreview : MethodDataDe
    {
        public override string NumberText
        {
            get { return numberText; }
            // Unlike MethodDataDe, the new number is kept and announced.
            set
            {
                numberText = value;
                RaisePropertyChanged(() => NumberText);
            }
        }

        public override string ProjectName
        {
            get { return projectName; }
            set { projectName = value; }
        }

        public override string Code
        {
            get { return code; }
            // Unlike MethodDataDe.Code, there is no null check or trimming here.
            set { code = value; RaisePropertyChanged(() => Code); }
        }

        public override string Unit
        {
            get { return unit; }
            set { unit = value; RaisePropertyChanged(() => Unit); }
        }

        public override string AssignConversion 
        {
            get { return assignConversion; }
            set { assignConversion = value; RaisePropertyChanged(() => AssignConversion); }
        }

        /// <summary>
        /// This is a separate field and a property that hides the base IsChecked. Bindings to this
        /// type use this value, while code reading through a MethodDataBase reference, such as
        /// IsGx, reads the base value.
        /// </summary>
        private bool isChecked;
        public bool IsChecked
        {
            get { return isChecked; }
            set 
            { 
                isChecked = value;
                RaisePropertyChanged(() => IsChecked);
            }
        }

        public override Visibility EditVisibility
        {
            get 
            {
                return Visibility.Collapsed;
            }
        }

        #region ct
        /// <summary>
        /// Going through MethodDataDe's constructor fills the fields under the shared handler's
        /// mode and creates EditCommand, although the edit control stays collapsed.
        /// </summary>
        public MethodDataDePreview(MethodItemDe dataDe)
            :
        base(dataDe)
        {

        }
        #endregion
    }
    /// <summary>
    /// 空条目
    /// </summary>
    public class MethodDataEmptyRow : MethodDataBase
    {
        public override string NumberText
        {
            get { return numberText; }
            set { numberText = value; }
        }

        public override string ProjectName
        {
            get { return projectName; }
            set { projectName = value; }
        }

        public override string Code
        {
            get { return code; }
            set { code = value; }
        }

        public override string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public override string AssignConversion
        {
            get { return assignConversion; }
            set { assignConversion = value; }
        }

        #region ct
        /// <summary>
        /// All text fields start null, and the only thing set is the empty child list from
        /// MethodDataBase.
        /// </summary>
        public MethodDataEmptyRow() : base() { }
        #endregion
    }
}
