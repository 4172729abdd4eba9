/*
 * Exports a calculator for ComponentType.AnLiang keyed "Vm" whose gate is the node's V property.
 * When c.CF.IsBoolean reports V true, the node, scope, CF and node list go to the inherited
 * Calculate; otherwise only the size prompt is issued.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.AnLiang, "Vm")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AnLiangVmCalculator : LiangCommonCalculator, IInitializationCalculator
    {
        #region IInitializationCalculator Members
        public InterResult Calculate(CalculatorOptions c)
        {
            bool V = c.CF.IsBoolean(c.Node.V.Value);
            if (V == true)
            {
                this.Calculate(c.Node, c.Scope, c.CF, c.Nodes);
            }
            else
            {
                c.CF.Prompt("请选择合适的构件大小");
            }
            // Null on both branches, so the caller receives no InterResult.
            return null;
        }
        #endregion
    }
}
