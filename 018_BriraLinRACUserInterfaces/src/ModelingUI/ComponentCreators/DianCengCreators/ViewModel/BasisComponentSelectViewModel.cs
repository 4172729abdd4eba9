/*
 * Defines a tree node that starts unchecked and a MEF view model, new per import, that holds a
 * flat list of foundation-kind nodes with select-all, clear-all and confirm commands. The commands
 * are built in the constructor, but the list stays null until InitTreeData runs, so select-all and
 * clear-all do nothing before then. Each InitTreeData call replaces the list with fresh,
 * all-checked nodes and drops earlier ticks. Confirm closes the dialog by setting the passed
 * window's DialogResult.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.DianCengCreators.ViewModel
{

    #region BasisComponentTreeNode
    public class BasisComponentTreeNode : CheckableTreeNode
    {
        public BasisComponentTreeNode()
        {
            // Nodes made outside InitTreeData start unchecked; InitTreeData sets its own nodes to
            // true.
            this.IsChecked = false;
        }
    }
    #endregion

    #region BasisComponentSelectViewModel
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class BasisComponentSelectViewModel
    {
        #region 字段
        private readonly IComponentGroupManager componentManager;
        private IList<BasisComponentTreeNode> basisComponents;
        #endregion

        #region 属性
        public IList<BasisComponentTreeNode> BasisComponents
        {
            get
            {
                return basisComponents;
            }
            private set
            {
                basisComponents = value;
            }
        }
        #endregion

        #region 构造函数
        [ImportingConstructor]
        public BasisComponentSelectViewModel(IComponentGroupManager componentManager)
        {
            this.componentManager = componentManager;
            // The commands exist before any binding reads them, whether or not InitTreeData has
            // run.
            InitCommands();
        }
        #endregion

        #region 命令

        private void InitCommands()
        {
            this.SelectAllCommand = new DelegateCommand(SelectAll);
            this.ClearAllCommand = new DelegateCommand(ClearAll);
            this.ConfirmCommand = new DelegateCommand<Window>(Confirm);
        }

        #region 命令 : void InitTreeData()
        public void InitTreeData()
        {
            // The foundation kinds a bedding goes under, all ticked.
            BasisComponents = new List<BasisComponentTreeNode>();
            foreach (string kind in new[] { "独基", "筏板", "坑基", "条基" })
            {
                BasisComponentTreeNode treeNode = new BasisComponentTreeNode();
                treeNode.IsChecked = true;
                // Data and Name hold the same kind string, so the label shown and the value
                // carried match.
                treeNode.Data = kind;
                treeNode.Name = kind;
                BasisComponents.Add(treeNode);
            }
        }
        #endregion

        #region 命令 : ClearAllCommand()
        private void ClearAll()
        {
            // The list is null until InitTreeData; returning keeps the command harmless if it is
            // invoked first.
            if (this.BasisComponents == null) return;

            foreach (var item in this.BasisComponents)
            {
                item.IsChecked = false;
            }
        }

        public ICommand ClearAllCommand { get; private set; }
        #endregion

        #region 命令 : SelectAllCommand()
        private void SelectAll()
        {
            if (this.BasisComponents == null) return;

            foreach (var item in this.BasisComponents)
            {
                item.IsChecked = true;
            }
        }

        public ICommand SelectAllCommand { get; private set; }
        #endregion

        #region 命令 : ConfirmCommand()
        private void Confirm(Window parmWin)
        {
            // A null parameter does nothing. In WPF, setting DialogResult on a window opened with
            // ShowDialog closes it and makes ShowDialog return true, while a window not shown
            // modally throws.
            if (parmWin != null)
                parmWin.DialogResult = true;
        }

        /// <summary>
        /// Typed on Window, so the view must pass its window as the command parameter.
        /// </summary>
        public DelegateCommand<Window> ConfirmCommand { get; private set; }
        #endregion
        #endregion
    }
    #endregion
}
