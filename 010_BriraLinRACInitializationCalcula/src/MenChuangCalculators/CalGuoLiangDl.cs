using System.Windows.Controls;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Types.Door;
using BriraLin.RAC.Core.DB.Component.Types.Liang;
using BriraLin.RAC.Core.DB.Component.Types.Wall;
using BriraLin.RAC.Core.DB.Component.Types.Window;
using BriraLin.RAC.Core.DB.Comps;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Geo;
using BriraLin.RAC.InitializationCalculators.LiangCalculators;
using BriraLin.RAC.InitializationCalculators.MeasureCalculators;
using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core.Wrappers;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{
    /// <summary>
    /// 门窗-过梁道数
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.GuoLiang, "DL")]
    public class CalGuoLiangDl : LiangCommonCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Exported as "DL" and instantiated once per use through the composition catalogue.
        /// </summary>
        public InterResult Calculate(CalculatorOptions c)
        {
            // Counts the lintel segments using the DL mode of the shared base routine.
            return Calculate(c,CalType.DL);
        }
    }
}
