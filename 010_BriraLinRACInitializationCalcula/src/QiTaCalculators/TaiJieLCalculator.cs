/*
 * Turns the numeric properties of an L-type step instance into a list of CUBE boxes for the
 * initializer. The value of 21_number_of_steps is rounded half up to decide how many passes run,
 * and each pass adds three boxes whose Left values are measured from the inherited L. A count that
 * rounds to 1 uses whole-length boxes, while larger counts widen the boxes and lower their height
 * step by step. Any exception is rethrown as a new Exception whose message joins the subcategory
 * name, options.ID and the original exception text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

using ResourceSystemComponentType = BriraLin.RAC.Core.DB.Component.Types.ComponentType;


namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    /// <summary>
    /// L型台阶初值计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), (ResourceSystemComponentType)50043, "L")]
    public class TaiJieLCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 进行计算
        /// </summary>
        /// <param name="options"></param>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions options)
        {
            try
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
                var n = options.SourceInstance.getProValueToDouble("21_number_of_steps");

                var rst = new InterResult { ResultList = new List<InputObject>() };
                // Adding 0.5 before the int cast rounds half up: n = 2.6 gives (int)3.1 = 3 passes
                // and n = 2.4 gives 2, with three boxes added per pass.
                for (int i = 0; i < (int)(n + 0.5); ++i)
                {
                    // For a count that rounds to 1, the single pass adds three boxes: a
                    // full-length box of height qh * n + H, a qd-wide box at the far end starting
                    // qh higher, and an rd-deep box placed rd further behind.
                    if ((int)(n + 0.5) == 1)
                    {
                        rst.ResultList.Add(new InputObject { GeoType = "CUBE", Left = L, Bottom = b, Behind = -56, Width = (int)l, Depth = shi, Height = qh * n + H });
                        rst.ResultList.Add(new InputObject { GeoType = "CUBE", Left = L + (l - qd), Bottom = b + qh, Behind = -56, Width = qd, Depth = shi, Height = H });
                        rst.ResultList.Add(new InputObject { GeoType = "CUBE", Left = L, Bottom = b, Behind = -56 - rd, Width = (int)l, Depth = rd, Height = qh });
                    }
                    else
                    {
                        // Width grows with i in truncated slices of l / (n + 0.5): with l = 700
                        // and n = 3 the slice is 200, giving widths 200, 400 and 600. Height qh *
                        // (n + 0.5 - i) + H falls by qh each pass, for example 625 at i = 0 when
                        // qh = 150 and H = 100.
                        rst.ResultList.Add(new InputObject { GeoType = "CUBE", Left = L, Bottom = b + (qh * i), Behind = -56, Width = (int)(l / (n + 0.5)) * (i + 1), Depth = shi, Height = qh * (n + 0.5 - i) + H });
                        // The qd-wide box sits at the end of the length and starts one step higher
                        // than the first box of the same pass, so both its Bottom and its Height
                        // use i + 1.
                        rst.ResultList.Add(new InputObject { GeoType = "CUBE", Left = L + (l - qd), Bottom = b + (qh * (i + 1)), Behind = -56, Width = qd, Depth = shi, Height = qh * (n + 0.5 - (i + 1)) + H });
                        // The rear box sits rd behind the others and is always two steps tall, at
                        // qh * 2.
                        rst.ResultList.Add(new InputObject { GeoType = "CUBE", Left = L, Bottom = b + (qh * i), Behind = -56 - rd, Width = (int)(l / (n + 0.5)) * (i + 1), Depth = rd, Height = qh * 2 });
                    }
                }
                return rst;
            }
            catch (Exception ex)
            {
                // The original exception survives only as text in the message, because it is not
                // passed on as an inner exception.
                throw new Exception(options.SourceInstance.SubCategory.Name + options.ID + ex.ToString());
            }
        }
    }
}
