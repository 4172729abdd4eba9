using System;
using BriraLin.RAC.UserInterfaces.Resources.ContextMenu;
using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ViewModel
{
    /// <summary>
    /// What the calculation rule screens share: the context-menu commands of the rule and other
    /// grids (the grids set when shown), and the attribute-type (属性类型) code picked for a formula.
    /// </summary>
    public class CalculationRuleDataService
    {
        static CalculationRuleDataService()
        {
            RuleCommand = new ContextCommand();
            OtherCommand = new ContextCommand();
        }

        public CalculationRuleDataService()
        {
            SelectSxlxCommand = new ContextCommand();
        }

        public static ContextCommand RuleCommand { get; private set; }

        public static ContextCommand OtherCommand { get; private set; }

        public static C1FlexGrid RuleGrid { get; set; }

        public static C1FlexGrid OtherGrid { get; set; }

        /// <summary>
        /// After a value was copied into a grid's cell: the grids show their rows' values again.
        /// </summary>
        public static void OnCellCopyEnd()
        {
            if (RuleGrid != null) RuleGrid.Invalidate();
            if (OtherGrid != null) OtherGrid.Invalidate();
        }

        public ContextCommand SelectSxlxCommand { get; private set; }

        /// <summary>
        /// Raised with the attribute-type code the select dialog gave, for the formula edited.
        /// </summary>
        public event Action<string> SxlxCodeInserted;

        public void InsertSxlxCode(string code)
        {
            var handler = SxlxCodeInserted;
            if (handler != null) handler(code);
        }
    }
}
