/*
 * Registers the Liang "XLDG" calculator. Like the Lzx one, it calls the five-argument inherited
 * Calculate and passes its XLDG flag as the last argument; otherwise it falls back to the size
 * prompt.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Liang, "XLDG")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalLiangXldg : LiangCommonCalculator, IInitializationCalculator
    {
        #region IInitializationCalculator Members
        public InterResult Calculate(CalculatorOptions c)
        {
            bool XLDG = c.CF.IsBoolean(c.Node.XLDG.Value);
            if (XLDG == true)
            {
                // Inside this branch XLDG is true, so the trailing argument is always true.
                this.Calculate(c.Node, c.Scope, c.CF, c.Nodes, XLDG);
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
