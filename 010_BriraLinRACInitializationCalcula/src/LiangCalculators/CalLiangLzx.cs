/*
 * Liang "Lzx" calculator that gates on the node's LZX flag. Unlike the four-argument siblings, it
 * calls the five-argument inherited Calculate overload and passes the flag itself as the last
 * argument.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Liang, "Lzx")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalLiangLzx : LiangCommonCalculator, IInitializationCalculator
    {
        #region IInitializationCalculator Members
        public InterResult Calculate(CalculatorOptions c)
        {
            bool LZX = c.CF.IsBoolean(c.Node.LZX.Value);
            if (LZX == true)
            {
                // LZX is necessarily true inside this branch, so the extra argument is always true
                // here.
                this.Calculate(c.Node, c.Scope, c.CF, c.Nodes, LZX);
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
