/*
 * Liang "SL" calculator that runs the inherited Calculate on c.Node, c.Scope, c.CF and c.Nodes
 * only when the SL property reads as true through c.CF.IsBoolean. Otherwise it just prompts for a
 * suitable component size.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Liang, "SL")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalLiangSl : LiangCommonCalculator, IInitializationCalculator
    {
        #region IInitializationCalculator Members

        public InterResult Calculate(CalculatorOptions c)
        {
            bool SL = c.CF.IsBoolean(c.Node.SL.Value);
            if (SL == true)
            {
                this.Calculate(c.Node, c.Scope, c.CF, c.Nodes);
            }
            else
            {
                c.CF.Prompt("请选择合适的构件大小");
            }
            // Null whichever branch executed, so no InterResult is produced here.
            return null;
        }
        #endregion
    }
}
