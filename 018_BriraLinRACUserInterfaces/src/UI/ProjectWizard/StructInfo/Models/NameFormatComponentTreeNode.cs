using System;
using BriraLin.RAC.UserInterfaces.Common;
using C1.WPF;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Models
{
    /// <summary>
    /// 材质命名组件树节点
    /// </summary>
    public class NameFormatComponentTreeNode : CheckableTreeNode
    {
        /// <summary>
        /// 命名组件图标字符串路径
        /// </summary>
        public string IconSource
        {
            // Read-only with no setter, so it can only be given a value inside this class.
            get;
        }

        /// <summary>
        /// Called after the check state changes, so the owner can gather the checked nodes.
        /// </summary>
        private readonly Func<bool> checkChanged;

        private CheckBoxState checkBox;

        public NameFormatComponentTreeNode(string component, Func<bool> checkChanged)
        {
            this.Component = component;
            this.checkChanged = checkChanged;
        }

        /// <summary>
        /// 构件名称
        /// </summary>
        public string Component { get; private set; }

        /// <summary>
        /// The text the node shows.
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// The check state as a tick.
        /// </summary>
        public bool IsComponentChecked
        {
            get { return CheckBox == CheckBoxState.Checked; }
            set { CheckBox = value ? CheckBoxState.Checked : CheckBoxState.Unchecked; }
        }

        public CheckBoxState CheckBox
        {
            get { return checkBox; }
            set
            {
                if (checkBox == value)
                    return;
                checkBox = value;
                NotifyPropertyChanged(() => CheckBox);
                NotifyPropertyChanged(() => IsComponentChecked);
                if (checkChanged != null)
                    checkChanged();
            }
        }
    }
}
