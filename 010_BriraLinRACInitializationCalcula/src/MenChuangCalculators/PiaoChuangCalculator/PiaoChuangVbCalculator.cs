/*
 * Builds the result for a Vb bay-window component. Width, height, type, thickness, opening mode
 * and louver sizes are read from the options, stored on a PiaoChuangVb and echoed into the result.
 * The base calculation runs, with c.Id set to 1 only in smart net-size mode. An optional DesignApp
 * is copied over using the GetPropertyValue overload without a cover mode. Difference is appended
 * before the geometry run, whose return value becomes the result.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators.PiaoChuangCalculator
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.PiaoChuang, "Vb")]
    public class PiaoChuangVbCalculator : PiaoChuangCalculatorBase, IInitializationCalculator
    {
        #region IInitializationCalculator Members
        /// <summary>
        ///     计算构件
        /// </summary>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            var result = new InterResult();
            var vb = new PiaoChuangVb();

            // The thickness is read into a local first and stored and echoed after the type; a
            // null value becomes 0.
            double pbhd = Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangVb.VbPbghd, enCoverMode.InheritAlways));

            // Null width or height properties become 0.
            vb.Kuandu = Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangVb.VbKd, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangVb.VbKd, vb.Kuandu);
            vb.Gaodu = Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangVb.VbGd, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangVb.VbGd, vb.Gaodu);

            var vbType = c.GetPropertyValue(PropertyType.PiaoChuangVb.VbType, enCoverMode.InheritAlways) as string;
            PiaoChuangType type;
            // A null or unrecognized type name leaves type at its default value, and that default
            // is stored and echoed.
            Enum.TryParse(vbType, out type);
            vb.PiaoChuangType = type;
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangVb.VbType, type);

            vb.VbPbghd = pbhd;
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangVb.VbPbghd, vb.VbPbghd);
            vb.VbCxfs = Convert.ToInt32(c.GetPropertyValue(PropertyType.PiaoChuangVb.VbCxfs, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangVb.VbCxfs, vb.VbCxfs);

            // Louver width, thickness and height each become 0 when their property is null.
            vb.LoubanKd = Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangVb.VbLoubanKd, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangVb.VbLoubanKd, vb.LoubanKd);
            vb.LoubanHd = Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangVb.VbLoubanHd, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangVb.VbLoubanHd, vb.LoubanHd);
            vb.LoubanGd = Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangVb.VbLoubanGd, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangVb.VbLoubanGd, vb.LoubanGd);

            //智能计算净尺寸
            if (c.GetPropertyValue(PropertyType.JCSXJCCCHJG, result) != null && true.Equals(c.GetPropertyValue(PropertyType.JCSXJCCC, result)))
            {
                // Smart mode needs JCSXJCCCHJG present and JCSXJCCC equal to boxed true. Id is 1
                // only for this base call.
                c.Id = 1;
                base.Calculate(c);
                c.Id = 0;
            }
            else
                base.Calculate(c);

            //读取零时参数
            if (c.GetPropertyValue(PropertyType.PiaoChuangVb.VbInnerlIntObject.DesignApp) as string != null)
                vb.DesignApp = c.GetPropertyValue(PropertyType.PiaoChuangVb.VbInnerlIntObject.DesignApp) as string;

            // Difference is added to the list on the current result before vb.Calculate receives
            // that result.
            result.BooleanOperations.Add(BooleanOperationsType.Difference);
            // The geometry run comes last, after DesignApp may have been set, and its return value
            // replaces result.
            result = vb.Calculate(result);

            return result;
        }
        #endregion
    }
}
