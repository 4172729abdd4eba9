using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService
{
    /// <summary>
    /// The rule data services' stores over this product's managers: the deduction rules and their items of
    /// the rule manager, named expressions kept beside them, the group manager's component classes; the
    /// model record store of another product answers empty.
    /// </summary>
    public static class RuleStoreExtensions
    {
        private static readonly ConditionalWeakTable<IRuleManager, ExpressionStore> expressions = new ConditionalWeakTable<IRuleManager, ExpressionStore>();

        extension(IRuleManager manager)
        {
            public DedRuleStore DedRuleRDS => new DedRuleStore(manager);

            public DedRuleStore RuleItemRDS => new DedRuleStore(manager);

            public ExpressionStore ComExpRDS => expressions.GetValue(manager, m => new ExpressionStore());

            public ExpressionStore DedComExpRDS => expressions.GetValue(manager, m => new ExpressionStore());

            public NodeRepository NodeRepository => new NodeRepository();
        }

        extension(IRevitModelManager manager)
        {
            public RevitModelStore RvtModelRDS => RevitModelStore.Instance;
        }

        extension(IComponentGroupManager manager)
        {
            public GroupRequestManager RequestManager => new GroupRequestManager();

            /// <summary>A node per component class of the project, by class order.</summary>
            public Task<IList<ComponentTypeSelectableTreeNode>> GetGroupTreeNodesAsync()
            {
                IList<ComponentTypeSelectableTreeNode> nodes = manager.ComponentClassesByTypes.Values
                    .OrderBy(c => c.OrderIndex)
                    .Select(c => new ComponentTypeSelectableTreeNode { Type = c.TypeId, Name = c.Name, IsShow = c.Enable })
                    .ToList();
                return Task.FromResult(nodes);
            }

            public Task<IList<RevitModelRecord>> GetRevitModelsAsync()
            {
                return Task.FromResult(RevitModelStore.Instance.GetRevitModels());
            }

            public Task<IList<ComponentType>> GetComponentTypesAsync()
            {
                IList<ComponentType> types = manager.ComponentClassesByTypes.Keys.ToList();
                return Task.FromResult(types);
            }
        }

        /// <summary>
        /// A component type's id is its value; this product's types have no classification levels.
        /// </summary>
        extension(ComponentType type)
        {
            public int Id => (int)type;

            public ComponentType Type => type;

            public string Description => type.GetDescription();

            public string Level1 => null;

            public string Level2 => null;

            public string Level3 => null;
        }

        private static readonly ConditionalWeakTable<SelectableTreeNode, Tuple<string, bool>> names = new ConditionalWeakTable<SelectableTreeNode, Tuple<string, bool>>();

        extension(SelectableTreeNode node)
        {
            /// <summary>A plain tree node's name and whether its children show (the rule trees' first level).</summary>
            public string Name
            {
                get { Tuple<string, bool> v; return names.TryGetValue(node, out v) ? v.Item1 : (node as ComponentTreeNode)?.NodeName; }
                set { names.Remove(node); names.Add(node, Tuple.Create(value, node.ChildrenIsVisible)); }
            }

            public bool ChildrenIsVisible
            {
                get { Tuple<string, bool> v; return names.TryGetValue(node, out v) ? v.Item2 : true; }
                set { var n = node.Name; names.Remove(node); names.Add(node, Tuple.Create(n, value)); }
            }

            /// <summary>The deduction tree node a tree item stands for.</summary>
            public DedTreeNode Node => node as DedTreeNode;

            public string RuleName
            {
                get { return node is DedTreeNode ded ? ded.RuleName : null; }
                set { if (node is DedTreeNode ded) ded.RuleName = value; }
            }
        }
    }
}
