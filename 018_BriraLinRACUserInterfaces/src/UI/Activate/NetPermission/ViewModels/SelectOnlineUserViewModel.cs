/*
 * Backs a dialog in which the user picks one online client entry. OnlinesInit fills Onlines from a
 * list of ClientOnlineInfo, marks the current user and preselects the last entry. ConfirmCommand
 * then runs CheckedAndClosingRight, which requires at least one checked node, stores the first
 * checked node in Online and sets DialogResult to true. Onlines is created with the view model, so
 * OnlinesInit can run at once. Until OnlinesInit runs or the user checks a node, confirming finds
 * nothing checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.ViewModel;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Timers;
using System.Windows;
using System.Windows.Threading;
using BriraLin.RAC.UserInterfaces.RegServiceReference;
using BriraLin.RAC.UserInterfaces.SWT;
using BriraLin.RAC.ExtensionService.Core.Data;



namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.ViewModels
{
    /// <summary>
    /// 用于控制更换授权方式视图模型。
    /// </summary>
    internal partial class SelectOnlineUserViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        /// <summary>
        /// 在线选择类型集合。
        /// </summary>
        public OnlineCheckableNodes Onlines
        {
            get
            {
                return onlines;
            }
            // Assigning this raises no change notification, so existing bindings do not see a
            // replaced collection.
            set { onlines = value; }
        }

        /// <summary>
        /// 获取确定按钮启用状态。
        /// </summary>
        public bool IsConfirmEnable
        {
            // This is always true; whether any node is checked is tested only when confirming.
            get
            {
                return true;
            }
        }

        public OnlineNodeViewModel Online
        {
            get
            {
                return online;
            }
            set
            {
                online = value;
                RaisePropertyChanged("Online");
            }
        }

        #region 命令绑定
        public SelectOnlineUserViewModel()
        {
        }

        /// <summary>
        /// 获取或者设置确定命令对象。
        /// </summary>
        public System.Windows.Input.ICommand ConfirmCommand
        {
            get
            {
                // The command is created once on first read, and its parameter is ignored.
                if (confirmCommand == null)
                    confirmCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand<object>(e =>
                        {

                            this.CheckedAndClosingRight();
                        });
                return confirmCommand;
            }
            private set
            {
                this.confirmCommand = value;
            }
        }
        private System.Windows.Input.ICommand confirmCommand;
        private void CheckedAndClosingRight()
        {
            // GetCheckedOnlineNodes rebuilds the checked list, so it is evaluated twice here. With
            // nothing checked, a prompt is shown and no state changes.
            if (Onlines.GetCheckedOnlineNodes().Count <1)
            {
                MessageBox.Show("请至少选择一个用户！", "提示");
                return;
            }
            // Only the first checked node is used: DialogResult becomes true before Online is set,
            // and the loop returns after one pass. Example: with nodes 2 and 4 checked, node 2 is
            // selected.
            foreach (OnlineNodeViewModel node in Onlines.GetCheckedOnlineNodes())
            {

                DialogResult = true;
                Online = node;
                    return;
            }
            
        }

        public void OnlinesInit(List<ClientOnlineInfo> ClientOnlineInfoList)
        {
            Onlines.Clear();
            // A null list throws on Count, and a null ConcurrentId throws on Length.
            for (int i = 0; i < ClientOnlineInfoList.Count; ++i)
            {
                if (!(CurrentUserName == ClientOnlineInfoList[i].UserName))
                {
                    
                    // The truncation writes back into the caller's ClientOnlineInfo objects.
                    // Example: a 24-character id keeps its first 18 characters and shows as 21
                    // characters once the ellipsis is added; a 10-character id is kept whole but
                    // still gets the ellipsis.
                    if (ClientOnlineInfoList[i].ConcurrentId.Length > 18)
                    {
                        ClientOnlineInfoList[i].ConcurrentId = ClientOnlineInfoList[i].ConcurrentId.Substring(0, 18);
                    }
                    Onlines.Add(new OnlineNodeViewModel
                    {
                        RequestName = ClientOnlineInfoList[i].UserName,
                        SerialNumber = ClientOnlineInfoList[i].ConcurrentId+"...", 
                        IsChecked = false,
                    
                    });

                }

                else
                {
                    // This uses the same truncation as above. Only the name differs, gaining the
                    // current-user suffix when UserName equals CurrentUserName.
                    if (ClientOnlineInfoList[i].ConcurrentId.Length > 18)
                    {
                        ClientOnlineInfoList[i].ConcurrentId = ClientOnlineInfoList[i].ConcurrentId.Substring(0, 18);
                    }
                    Onlines.Add(new OnlineNodeViewModel
                    {
                        RequestName = ClientOnlineInfoList[i].UserName + "(当前用户)",
                        SerialNumber = ClientOnlineInfoList[i].ConcurrentId+"...",
                        IsChecked = false,

                    });
                }
            }
            // The last added entry is preselected and becomes Online. An empty input leaves
            // nothing checked and Online unchanged.
            if (Onlines.Count > 0)
            {
                Onlines[Onlines.Count - 1].IsChecked = true;
                Online = Onlines[Onlines.Count - 1];
            }
            // This tells bindings to re-read ConfirmCommand; re-reading returns the same cached
            // command.
            RaisePropertyChanged("ConfirmCommand");
        }

        /// <summary>
        /// 获取或者设置窗口返回对话结果。
        /// </summary>
        public Nullable<bool> DialogResult
        {
            get
            {
                return dialogResult;
            }
            set
            {
                this.dialogResult = value; 
                RaisePropertyChanged("DialogResult");
            }
        }
        #endregion

        /// <summary>
        /// The field starts as false rather than null, so DialogResult reads false until
        /// confirmation sets it to true.
        /// </summary>
        private Nullable<bool> dialogResult=false;
        private OnlineCheckableNodes onlines = new OnlineCheckableNodes();
        private OnlineNodeViewModel online;
    }
}
