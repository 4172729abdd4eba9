/*
 * Static helpers for the rule wizard. One returns a fixed project name. The other makes a
 * recursive pass that expands the nodes of one tree that also appear in another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using System.Diagnostics.CodeAnalysis;
using System.Collections;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.RuleCommon
{
    /// <summary>
    /// 工程量计算 Helper工具
    /// </summary>
    public static class RuleCommonHelper
    {
        /// <summary>
        /// 获取工程名称
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1703:ResourceStringsShouldBeSpelledCorrectly", MessageId = "rac", Justification = "rac暂定修改")]
        public static string GetProjectName()
        {
            // Returns a constant; no project or document data is read.
            return "rac";
        }
        /// <summary>
        /// 将 SelectedItem 设置好
        /// </summary>
        /// <typeparam name="TTree"></typeparam>
        /// <param name="originalData"></param>
        /// <param name="differetData"></param>
        public static void SetTreeState<TTree>(IList<TTree> originalData, IList<TTree> differetData) where TTree : BriraLin.RAC.UserInterfaces.Common.SelectableTreeNode
        {
            // For each node in differetData that originalData contains (by TTree's equality), the
            // node is expanded and its children are matched against the equal original node's
            // children. Example: original [A[A1]] with different [A[A1,A2], B] expands A and A1,
            // leaving A2 and B unchanged. Nodes in originalData are never modified.
            foreach (TTree treeItem in differetData)
            {
                if (originalData.Contains(treeItem))
                {
                    treeItem.IsExpanded = true;
                    if (treeItem.Children.Count > 0)
                    {

                        // IndexOf returns the first equal node, so with duplicates only the first
                        // one's children are compared.
                        SetTreeState(originalData[originalData.IndexOf(treeItem)].Children, treeItem.Children);
                    }
                }

            }
        }
    }
}
