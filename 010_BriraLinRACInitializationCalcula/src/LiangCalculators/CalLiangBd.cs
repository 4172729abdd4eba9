/*
 * Handles ComponentType.Liang key "Bd" by testing the Bd property value with c.CF.IsBoolean. If
 * true, the inherited Calculate runs on c.Node, c.Scope, c.CF and c.Nodes; if false, nothing is
 * calculated and the size prompt is sent instead.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Liang, "Bd")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalLiangBd : LiangCommonCalculator, IInitializationCalculator
    {
        #region IInitializationCalculator Members
        public InterResult Calculate(CalculatorOptions c)
        {
            bool bd = c.CF.IsBoolean(c.Node.Bd.Value);
            if (bd == true)
            {
                this.Calculate(c.Node, c.Scope, c.CF, c.Nodes);
            }
            else
            {
                c.CF.Prompt("请选择合适的构件大小");
            }
            // Always null, whichever branch ran.
            return null;
        }
        #endregion
    }
}
