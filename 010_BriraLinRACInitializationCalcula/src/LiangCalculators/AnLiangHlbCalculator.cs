/*
 * Registers a calculator under ComponentType.AnLiang with key "HLB". Calculate reads the node's
 * HLB value as a flag through c.CF.IsBoolean. When the flag is true it hands node, scope, CF and
 * node list to the inherited four-argument Calculate; when false it sends the size prompt.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    /// <summary>
    /// The NonShared creation policy makes MEF build a fresh instance for each import.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.AnLiang, "HLB")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AnLiangHlbCalculator : LiangCommonCalculator, IInitializationCalculator
    {
        #region IInitializationCalculator Members
        public InterResult Calculate(CalculatorOptions c)
        {
            bool HLB = c.CF.IsBoolean(c.Node.HLB.Value);
            if (HLB == true)
            {
                this.Calculate(c.Node, c.Scope, c.CF, c.Nodes);
            }
            else
            {
                c.CF.Prompt("请选择合适的构件大小");
            }
            return null;
        }
        #endregion
    }
}
