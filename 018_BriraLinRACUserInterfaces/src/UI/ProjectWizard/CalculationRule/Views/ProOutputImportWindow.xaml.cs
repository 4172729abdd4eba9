/*
 * A dialog that takes the path of an output-settings file plus two checkbox options and runs the
 * import as a progress task. The Select button fills the path box from a file picker. The Sure
 * button checks that the path is present and exists, then passes the path, both flags and
 * OutputDic to ProgressResolver.DoWithProgress. The window closes with DialogResult true only when
 * that call reports success; otherwise it stays open so the user can retry or cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Common;

using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;
using Microsoft.Practices.Prism.Regions;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Progress;
using BriraLin.RAC.UserInterfaces.Constants;
using System.IO;
using System.Windows.Forms;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Views
{
    /// <summary>
    /// ProOutputImportWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ProOutputImportWindow : BimWindowBase
    {
        private bool _isCanelImport = false;
        private bool _isImported = false;
        /// <summary>
        /// Map from mode to keyed lists of combination items; it is not filled here but goes to the
        /// progress call as the fourth argument, so the caller sets it before OK is pressed.
        /// </summary>
        public IDictionary<Mode, IDictionary<string, IList<QuantitiesCombinationItem>>> OutputDic;

        public ProOutputImportWindow()
        {
            InitializeComponent();
           
        }
     
      
        /// <summary>
        /// An indeterminate checkbox (IsChecked null) reads as false here and in IsDeExpre, so the
        /// import task always gets a plain true or false.
        /// </summary>
        private bool IsQuDed
        {
            get
            {
                if (QdCheckBox.IsChecked != null)
                    return (bool)QdCheckBox.IsChecked;
                return false;
            }
            set { QdCheckBox.IsChecked = value; }
        }
        private bool IsDeExpre
        {
            get
            {
                if (DeCheckBox.IsChecked != null)
                    return (bool)DeCheckBox.IsChecked;
                return false;
            }
            set { DeCheckBox.IsChecked = value; }
        }
        
       

        private void SelectButton_Click(object sender, RoutedEventArgs e)
        {
            // CheckFileExists is false, so the dialog can return a name that does not exist;
            // SureButton_Click checks for the file before importing.
            var fileDialog = new OpenFileDialog
            {
                CheckFileExists = false,
                RestoreDirectory = true,
                Filter = RAC_Constans.OutputJsonOpenWin,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory)
            };
            if (System.Windows.Forms.DialogResult.OK == fileDialog.ShowDialog())
            {
                PathTextBox.Text = fileDialog.FileName;
            }

        }

        private void SureButton_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(PathTextBox.Text))
            {
                System.Windows.MessageBox.Show("请选择要导入的文件", "导入输出设置", MessageBoxButton.OK,
                                       MessageBoxImage.Warning);
                return;
            }
            // The text box may also be typed into by hand, so the path is checked again at confirm
            // time.
            if (!File.Exists(PathTextBox.Text))
            {
                System.Windows.MessageBox.Show("导入输出设置的文件不存在", "导入输出设置", MessageBoxButton.OK,
                                       MessageBoxImage.Error);
                return;
            }
            // IsDeExpre and IsQuDed are read twice, once for the argument array and once for the
            // task, so both get the same checkbox state as long as nothing changes it in between.
            var myArgs = new object[] { PathTextBox.Text, IsDeExpre, IsQuDed, OutputDic };
            var task = new MyTaskExtraInfo("导入输出设置", new ImportOutputTask(PathTextBox.Text, IsDeExpre, IsQuDed));
            var isSuccess = ProgressResolver.DoWithProgress(task, "正在导入输出设置...", myArgs);
            if (isSuccess)
            {
                // Setting DialogResult before Close lets whoever opened this as a modal dialog
                // tell a finished import from a cancel.
                DialogResult = true;
                this.Close();
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            _isCanelImport = true;
            this.Close();
        }
    }
}
