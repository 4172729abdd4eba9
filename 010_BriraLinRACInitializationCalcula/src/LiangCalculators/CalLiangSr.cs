/*
 * Calculator for Liang key "SR". The SR property decides, through c.CF.IsBoolean, whether the
 * inherited Calculate processes the current node with its scope and node list, or whether only the
 * component-size prompt is sent.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Liang, "SR")]
    public class CalLiangSr : LiangCommonCalculator, IInitializationCalculator
    {
        #region IInitializationCalculator Members

        public InterResult Calculate(CalculatorOptions c)
        {
            bool SR = c.CF.IsBoolean(c.Node.SR.Value);
            if (SR == true)
            {
                this.Calculate(c.Node, c.Scope, c.CF, c.Nodes);
            }
            else
            {
                c.CF.Prompt("请选择合适的构件大小");
            }
            // Returns null on both paths; callers get no InterResult.
            return null;
        }
        #endregion
    }
}
