/*
 * Backs a small dialog that asks for a name for an output result. The cancel command sets
 * SelectionName to the text Cancel and DialogResult to false. The sure command only sets
 * DialogResult to true and leaves SelectionName as the view left it. DialogResult stays null until
 * one of the commands runs, so the host should check it, not the name, to tell the two outcomes
 * apart.
 */
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.ViewModels
{
    /// <summary>
    ///     输出出结果界面ViewModel
    /// </summary>
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public class OutResultViewModel : NotificationObject
    {
        /// <summary>
        ///     界面处理结果
        /// </summary>
        private bool? dialogResult;

        /// <summary>
        ///     输出名称
        /// </summary>
        private string name;

        /// <summary>
        ///     输出出结果界面ViewModel构造函数
        /// </summary>
        public OutResultViewModel()
        {
            this.CancelCommand = new DelegateCommand(CancelCommandExecute);
            this.SureCommand = new DelegateCommand(SureCommandExecute);
        }

        /// <summary>
        ///     界面处理结果:yes为已提交，no为已取消
        /// </summary>
        public bool? DialogResult
        {
            get
            {
                return this.dialogResult;
            }
            set
            {
                this.dialogResult = value;
               
            }
        }

        /// <summary>
        ///     输出名称
        /// </summary>
        public string SelectionName
        {
            get
            {
                return this.name;
            }
            set
            {
                // Any text is kept as given, including empty or null.
                this.name = value;
               
            }
        }

        /// <summary>
        ///     取消命令
        /// </summary>
        public DelegateCommand CancelCommand{ get; set; }

        /// <summary>
        ///     确定命令
        /// </summary>
        public DelegateCommand SureCommand{ get; set; }

        /// <summary>
        ///     取消命令执行
        /// </summary>
        public void CancelCommandExecute()
        {
            this.SelectionName = "Cancel";
            this.DialogResult = false;
        }

        /// <summary>
        ///     确定命令执行
        /// </summary>
        public void SureCommandExecute()
        {
            // SelectionName is not checked, so confirming with an empty or null name still gives
            // true.
            this.DialogResult = true;
        }
    }
}
