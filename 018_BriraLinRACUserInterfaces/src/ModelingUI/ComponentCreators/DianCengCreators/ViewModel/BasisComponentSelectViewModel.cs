using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using BriraLin.RAC.Services.Proxies;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.DianCengCreators.ViewModel
{

    #region BasisComponentTreeNode
    /// <summary>
    /// New nodes start unticked until InitTreeData sets the flag from the construct type.
    /// </summary>
    public class BasisComponentTreeNode : CheckableTreeNode
    {
        public BasisComponentTreeNode()
        {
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
        /// <summary>
        /// Must be called before the view is shown; until then BasisComponents is null and the
        /// select and clear commands do nothing.
        /// </summary>
        public void InitTreeData()
        {
            var basisComponentClient = ServiceProvider.BasisComponentServiceProxy;
            // Builds one node per basis component that is linked to at least one known construct
            // type; components with no linked types are skipped.
            var fullBasisComponents = basisComponentClient.GetAllBasisCompontent();

            // A fresh list replaces any earlier one on each call, so repeated initialisation does
            // not duplicate nodes.
            BasisComponents = new List<BasisComponentTreeNode>();
            foreach(var fullBasisComponent in fullBasisComponents)
            {
                var constructTypeIds = basisComponentClient.GetConstructTypeIdsByBasisComponentId(fullBasisComponent.ID);
                if (constructTypeIds.Count <= 0)
                    continue;

                // Order of ConstructTypes decides which construct type a node carries: the first
                // match wins and the break stops further matches, so a component linked to several
                // types still yields only one node.
                foreach(var constructType in this.componentManager.ConstructTypes)
                {
                    if ((constructTypeIds.Count <= 0) || (constructTypeIds.Count(a => a == constructType.ID) <= 0))
                        continue;

                    BasisComponentTreeNode treeNode = new BasisComponentTreeNode();
                    // Tick state mirrors the construct type's enable flag; reading Value assumes
                    // the flag is set.
                    treeNode.IsChecked = constructType.EnableFlag.Value;
                    // Anonymous type holding both ids, names and descriptions; consumers can only
                    // read it back by reflection or dynamic binding.
                    treeNode.Data = new { BasisComponentId = fullBasisComponent.ID, BasisComponentName = fullBasisComponent.Name, BasisComponentDesc = fullBasisComponent.Description, ConstructTypeId = constructType.ID, ConstructTypeName = constructType.Name, ConstructTypeDesc = constructType.Description };
                    treeNode.DisplayName = fullBasisComponent.Name;

                    BasisComponents.Add(treeNode);
                    break;
                }
            }
        }
        #endregion

        #region 命令 : ClearAllCommand()
        private void ClearAll()
        {
            // Guard for commands fired before InitTreeData has filled the list.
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
        /// <summary>
        /// Setting DialogResult closes a window opened with ShowDialog and returns true; with no
        /// window passed nothing happens, and tick states are left on the nodes for the caller to
        /// read.
        /// </summary>
        private void Confirm(Window parmWin)
        {
            if (parmWin != null)
                parmWin.DialogResult = true;
        }

        public DelegateCommand<Window> ConfirmCommand { get; private set; }
        #endregion
        #endregion
    }
    #endregion
}
