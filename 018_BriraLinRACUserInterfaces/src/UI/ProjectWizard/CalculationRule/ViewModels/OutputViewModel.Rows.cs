namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Utility;

    /// <summary>
    /// The output view model's rows of a tree node and the grid's selection.
    /// </summary>
    public partial class OutputViewModel
    {
        private IList<CleObj> cleObjs = new List<CleObj>();

        /// <summary>
        /// Raised when the grid is to drop its selection.
        /// </summary>
        public event EventHandler CancelFlexGridSelection;

        /// <summary>
        /// The grid rows' layers; the grid's selected row picks SelectedCleObj among them.
        /// </summary>
        public IList<CleObj> CleObjs
        {
            get { return cleObjs; }
            set { cleObjs = value; RaisePropertyChanged("CleObjs"); }
        }

        public CleObj SelectedCleObj { get; set; }

        public void CancelSelection()
        {
            SelectedItem = null;
        }

        /// <summary>
        /// The rows of a node: its own rows, else the rows shown of its component type.
        /// </summary>
        public IList<ProjOutputFlexData> GetUsedTypeListBySelectedNode(ProjectOutputTreeNode node)
        {
            if (node.NodeToItems != null)
            {
                return node.NodeToItems.ToList();
            }
            var type = GetCurrentComponent(node);
            return OutputFlexData == null ? new List<ProjOutputFlexData>() : OutputFlexData.Where(r => r.Type == type).ToList();
        }

        /// <summary>
        /// A bill output node that nothing was saved for: an unused row of its code and name.
        /// </summary>
        public ProjOutputFlexData CreateOriginalForQd(DispatchTreeNode item)
        {
            var data = new ProjOutputFlexData(OutputFlexDataSigns.ProjOutputDic)
            {
                Used = false,
                Code = item.Code == null ? null : item.Code.Trim(),
                Type = item.ComponentType,
                SubList = item.SubList,
                Name = item.Name == null ? null : item.Name.Trim(),
                ExpressionCalculRule = ReverseEvaluateExpreesion.DefaultExpression,
                ExpressionReadableRule = ReverseEvaluateExpreesion.DefaultExpression,
                OutPutState = OutPutState.Nothing
            };
            return data;
        }

        /// <summary>
        /// Whether a row of the type is shown for the current component: GR (all rebar, the
        /// default) shows every type.
        /// </summary>
        public bool SatisfyCurrComponentType(ComponentType type, ComponentType current)
        {
            return current == ComponentType.GR || type == current;
        }
    }
}
