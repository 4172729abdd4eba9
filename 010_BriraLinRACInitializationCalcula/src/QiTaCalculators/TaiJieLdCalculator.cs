/*
 * Builds the initial CUBE boxes for an LD-type step from the instance's numeric properties, one
 * box per step. Every box has the same size: its width comes from 19_width_of_step_surface, its
 * depth from 03_DIMlong, and its height is the sum of 20_height_of_step_surface and 16_heights.
 * Each further box moves l along Left and H upward from the one before. Nothing is caught, so any
 * exception reaches the caller unchanged.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using ResourceSystemComponentType = BriraLin.RAC.Core.DB.Component.Types.ComponentType;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core;
using System.Xml.Schema;


namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    /// <summary>
    /// LD型台阶初值计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), (ResourceSystemComponentType)50043, "LD")]
    public class TaiJieLdCalculator : QiTaCommonCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 进行计算
        /// </summary>
        /// <param name="options"></param>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions options)
        {
            var ss = options.SourceInstance.getProValueToDouble("03_DIMlong");
            var sk = options.SourceInstance.getProValueToDouble("04_DIMwidth");
            var sh = options.SourceInstance.getProValueToDouble("05_DIMheight");

            var b = options.SourceInstance.getProValueToDouble("11_level_surface");
            var l = options.SourceInstance.getProValueToDouble("13_length");
            var shi = options.SourceInstance.getProValueToDouble("14_widths");
            var H = options.SourceInstance.getProValueToDouble("15_highs");
            var qh = options.SourceInstance.getProValueToDouble("16_heights");
            var rd = options.SourceInstance.getProValueToDouble("17_deeps");
            var qd = options.SourceInstance.getProValueToDouble("18_the_length");
            var mk = options.SourceInstance.getProValueToDouble("19_width_of_step_surface");
            var mh = options.SourceInstance.getProValueToDouble("20_height_of_step_surface");
            // n stays a double and the int counter is compared with it directly, so a fractional
            // count adds an extra box: n = 2.3 runs for i = 0, 1 and 2.
            var n = options.SourceInstance.getProValueToDouble("21_number_of_steps");

            var rst = new InterResult { ResultList = new List<InputObject>() };
            // The loop makes one box per step, n in all.
            for (int i = 0; i < n; ++i)
            {
                // Offsets grow linearly with i: with l = 300 and H = 150, the box at i = 2 starts
                // at L + 600 and b + 300, while Behind stays at -56 for every box.
                rst.ResultList.Add(new InputObject { GeoType = "CUBE", Left = L + (l * i), Bottom = b + (H * i), Behind = -56, Width = mk, Depth = ss, Height = mh + qh });
            }
            // With n at zero or below, the loop never runs and an empty ResultList is returned.
            return rst;
        }
    }
}
