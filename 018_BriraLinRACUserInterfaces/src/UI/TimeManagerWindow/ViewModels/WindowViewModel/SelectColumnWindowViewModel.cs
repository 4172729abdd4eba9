/*
 * Backs a dialog that lists grid columns as check entries and records whether the user confirmed
 * or cancelled. InitTreeDataList fills ListBoxViewModels from a C1 FlexGrid column collection, and
 * the two commands set DialogResult to true or false, which raises a change notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.WindowViewModel
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SelectColumnWindowViewModel : NotificationObject
    {
        #region 属性

        /// <summary>
        /// 列选择框绑定
        /// </summary>
        private IList<SelectColumnListBoxViewModel> _listBoxViewModels;
        public IList<SelectColumnListBoxViewModel> ListBoxViewModels
        {
            get { return _listBoxViewModels; }
            set
            {
                _listBoxViewModels = value;
                RaisePropertyChanged("ListBoxViewModels");
            }
        }

        /// <summary>
        /// Null until one of the two commands runs; after that it is true for confirm and false for
        /// cancel.
        /// </summary>
        private bool? _windowDialogResult;
        public bool? DialogResult
        {
            get { return _windowDialogResult; }
            set
            {
                _windowDialogResult = value;
                RaisePropertyChanged("DialogResult");
            }
        }
        #endregion

        #region 命令

        /// <summary>
        /// 确认命令
        /// </summary>
        private DelegateCommand _sureCommand;
        public DelegateCommand SureCommand
        {
            get { return _sureCommand; }
            set { _sureCommand = value; }
        }

        /// <summary>
        /// 撤销命令
        /// </summary>
        private DelegateCommand _cancelCommand;
        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand; }
            set { _cancelCommand = value; }
        }
        #endregion

        /// <summary>
        /// 命令绑定的具体实现
        /// </summary>
        private void SureCommandExecuteMethod()
        {
            DialogResult = true;
        }

        /// <summary>
        /// 取消命令绑定
        /// </summary>
        private void CancelCommandExecuteMethod()
        {
            DialogResult = false;
        }

        /// <summary>
        /// 初始化table下拉框
        /// </summary>
        public void InitTreeDataList(C1.WPF.FlexGrid.ColumnCollection columns)
        {
            foreach (C1.WPF.FlexGrid.Column column in columns)
            {
                // The columns named Id and MyRecord are left out. For example, the columns Id,
                // Name, MyRecord and Start give two entries, Name and Start, each checked
                // according to its current Visible value.
                if (!column.ColumnName.Equals("Id") && !column.ColumnName.Equals("MyRecord"))
                {
                    var temp = new SelectColumnListBoxViewModel
                    {
                        Name = column.ColumnName,
                        IsCheck = column.Visible
                    };
                    // Adds to the existing list in place without raising a notification, and
                    // List<T> reports no additions. A view therefore sees these items only if it
                    // reads the list after this call. Calling the method again appends a second
                    // set of entries.
                    ListBoxViewModels.Add(temp);
                }
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SelectColumnWindowViewModel()
        {
            // An empty list is created here so that InitTreeDataList can add to it without a null
            // check.
            ListBoxViewModels = new List<SelectColumnListBoxViewModel>();
            SureCommand = new DelegateCommand(SureCommandExecuteMethod);
            CancelCommand = new DelegateCommand(CancelCommandExecuteMethod);
        }
    }
}
