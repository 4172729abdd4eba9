using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.Properties;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService
{
    /// <summary>
    /// What the deduction rule service keeps for the session: the model records and component types it
    /// read last, new expression names and the rule expressions it makes.
    /// </summary>
    public static class WarpApp
    {
        public static IList<RevitModelRecord> GlobalModels { get; set; } = new List<RevitModelRecord>();

        public static IList<ComponentType> ComponentTypes { get; set; } = new List<ComponentType>();

        public static RevitModelRecord GetGlobalRevitModelById(int id)
        {
            return GlobalModels == null ? null : GlobalModels.FirstOrDefault(m => m.Id == id);
        }

        /// <summary>A name none of the expressions has: E1, E2, ...</summary>
        public static string GetExpreseeionName(IList<ComExpression> expressions)
        {
            var n = expressions.Count + 1;
            while (expressions.Any(e => e.Name == "E" + n))
                n++;
            return "E" + n;
        }

        public static RuleExpression GetNewExpression(string text)
        {
            return new RuleExpression(text);
        }

        /// <summary>The node's components take the expression's rule.</summary>
        public static void GeneratorComponents(DedTreeNode node, bool refresh, RuleExpression expression)
        {
            if (node != null && expression.Parts.Count > 0)
                node.RuleName = expression.Parts[0];
        }

        /// <summary>The group tree of this product shows no rule names or counts: nothing to update.</summary>
        public static void UpdateComponentGroupTree(ComponentType type, string ruleName, int count)
        {
        }

        public static void UpdateSinglecomponentTreenodeMask(int modelId)
        {
        }
    }

    /// <summary>A rule expression "rule|...|rule|node" split into its parts.</summary>
    public class RuleExpression
    {
        public RuleExpression(string text)
        {
            Text = text;
            Parts = new List<string>();
        }

        public string Text { get; private set; }

        public IList<string> Parts { get; private set; }

        public void ParseSqlExpression()
        {
            Parts = (Text ?? "").Split('|').Where(p => p.Length > 0).ToList();
        }
    }

    /// <summary>The rule screens' questions to the user.</summary>
    public static class WarpClient
    {
        public static bool? ShowMessageBox(string message)
        {
            return MessageWindow.Show(message, CommonResources.DialogTitle, MessageWindowButtonType.OKCancel,
                MessageWindowIconType.Info) == MessageWindowResult.OK;
        }
    }
}
