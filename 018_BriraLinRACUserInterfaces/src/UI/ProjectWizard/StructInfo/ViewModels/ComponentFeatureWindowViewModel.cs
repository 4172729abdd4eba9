/*
 * View model for a dialog in which the user ticks construct types taken from the component group
 * manager. MEF creates a new instance for each import and passes the group manager to the
 * constructor, which also wires the four commands. The caller must call InitConstructTypeDatas
 * before the dialog is used, because that call builds the ConstructTypeData rows that the
 * select-all and remove-all commands change. The confirm and cancel commands only set DialogResult
 * to true or false, and whoever holds the instance reads the ticked rows.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Core.ComponentManager;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;
using System.Linq;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels
{
    /// <summary>
    /// 构件特征对话框VM
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ComponentFeatureWindowViewModel : NotificationObject
    {
        /// <summary>
        /// Supplies the construct types through ConstructTypes, a two-level map whose inner values
        /// are sequences of named items; it must be set before InitConstructTypeDatas runs.
        /// </summary>
        IComponentGroupManager groupManager;

        /// <summary>
        /// Stays null until InitConstructTypeDatas runs, so the select-all and remove-all commands
        /// need that call first.
        /// </summary>
        IList<ConstructTypeData> constructTypeDatas;

        string constructName;
        /// <summary>
        /// Given fixed text by the constructor; nothing else in this class changes it.
        /// </summary>
        string constructTypeName;
        /// <summary>
        /// Null means the dialog has no answer yet; the confirm command makes it true and the
        /// cancel command makes it false.
        /// </summary>
        bool? dialogResult;

        DelegateCommand selectAllCommand;
        DelegateCommand removeAllCommand;
        DelegateCommand sureButtonCommand;
        DelegateCommand cancelButtonCommand;

        /// <summary>
        /// 构件组管理器
        /// </summary>
        public IComponentGroupManager GroupManager
        {
            get
            {
                return groupManager;
            }
            set
            {
                groupManager = value;
                RaisePropertyChanged(() => GroupManager);
            }
        }

        /// <summary>
        /// 构件类型数据
        /// </summary>
        public IList<ConstructTypeData> ConstructTypeDatas
        {
            get
            {
                return constructTypeDatas;
            }
            set
            {
                constructTypeDatas = value;
                RaisePropertyChanged(()=>ConstructTypeDatas);
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string ConstructName
        {
            get
            {
                return constructName;
            }
            set
            {
                constructName = value;
                RaisePropertyChanged(()=>ConstructName);
            }
        }

        /// <summary>
        /// 构件类型
        /// </summary>
        public string ConstructTypeName
        {
            get
            {
                return constructTypeName;
            }
            set
            {
                constructTypeName = value;
                RaisePropertyChanged(()=>ConstructTypeName);
            }
        }

        /// <summary>
        /// 窗口对话框是否确定关闭
        /// </summary>
        public bool? DialogResult
        {
            get
            {
                return dialogResult;
            }
            set
            {
                dialogResult = value;
                RaisePropertyChanged(() => DialogResult);
            }
        }

        /// <summary>
        /// 全选命令
        /// </summary>
        public DelegateCommand SelectAllCommand
        {
            get
            {
                return selectAllCommand;
            }
            // Command setters raise no change notification, so a binding only picks up a command
            // that is assigned before it first reads the property, as the constructor does.
            set
            {
                selectAllCommand = value;
            }
        }

        /// <summary>
        /// 移除所有命令
        /// </summary>
        public DelegateCommand RemoveAllCommand
        {
            get
            {
                return removeAllCommand;
            }
            set
            {
                removeAllCommand = value;
            }
        }

        /// <summary>
        /// 确定按钮命令
        /// </summary>
        public DelegateCommand SureButtonCommand
        {
            get
            {
                return sureButtonCommand;
            }
            set
            {
                sureButtonCommand = value;
            }
        }

        /// <summary>
        /// 取消按钮命令
        /// </summary>
        public DelegateCommand CancelButtonCommand
        {
            get
            {
                return cancelButtonCommand;
            }
            set
            {
                cancelButtonCommand = value;
            }
        }

        void selectAllCommandExecute()
        {
            foreach (var item in ConstructTypeDatas)
            {
                // Each row raises its own IsSelect notification, so bound check boxes update one
                // by one.
                item.IsSelect = true;
            }
        }

        void removeAllCommandExecute()
        {
            foreach (var item in ConstructTypeDatas)
            {
                item.IsSelect = false;
            }
        }

        void sureButtonCommandExecute()
        {
            // Only records the answer; views learn of it through the DialogResult notification.
            DialogResult = true;
        }

        void cancelButtonCommandExecute()
        {
            DialogResult = false;
        }

        /// <summary>
        /// 初始化构件类型数据
        /// </summary>
        public void InitConstructTypeDatas()
        {
            // The list is filled in the field and announced once it is whole.
            constructTypeDatas = new List<ConstructTypeData>();

            // Fills one row per construct type of the component library, named once each.
            foreach (var item in GroupManager.ConstructTypes.Values.SelectMany(d => d.Values).SelectMany(l => l).GroupBy(c => c.Name).Select(g => g.First()))
            {
                // Every row starts unticked. For example, groups holding Beam, Column and Beam
                // again give two rows, Beam then Column, because grouping keeps first-seen order
                // and only the first item of each name is used.
                var constructTypeData = new ConstructTypeData()
                {
                    Name = item.Name,
                    IsSelect = false
                };

                constructTypeDatas.Add(constructTypeData);
            }
            // A second call builds a new list with every row unticked again, so earlier ticks are
            // lost.
            RaisePropertyChanged(() => ConstructTypeDatas);
        }

        /// <summary>
        /// 窗口初始化构造函数
        /// </summary>
        [ImportingConstructor]
        public ComponentFeatureWindowViewModel(IComponentGroupManager groupManager)
        {
            // Starts undecided until one of the two button commands runs.
            DialogResult = null;

            GroupManager = groupManager;

            SelectAllCommand = new DelegateCommand(selectAllCommandExecute);
            RemoveAllCommand = new DelegateCommand(removeAllCommandExecute);
            SureButtonCommand = new DelegateCommand(sureButtonCommandExecute);
            CancelButtonCommand = new DelegateCommand(cancelButtonCommandExecute);

            // The caller names the components the construct types are chosen for (ConstructName).
            ConstructTypeName = "构件特征";
        }
    }
}
