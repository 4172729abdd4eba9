/*
 * Builds the result for a UDS bay-window component. Width, height, type, opening mode, louver
 * sizes and Ydgd are read from the options and echoed into the result. c.Id is set to 1 before the
 * net-size check. It stays 1 through the base or CalculateFirst step and the UdsPiaoChuang
 * geometry run, and is reset to 0 just before returning. In smart mode the Gzfl value, read as an
 * integer, chooses CalculateFirst or the base calculation.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.PiaoChuang, "UDS")]
    public class PiaoChuangUdsCalculator : PiaoChuangCalculatorBase, IInitializationCalculator
    {
        #region IInitializationCalculator Members
        /// <summary>
        ///     计算构件
        /// </summary>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            var result = new InterResult();
            var uds = new UdsPiaoChuang();

            uds.Kuandu = Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangUds.UdsKd, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangUds.UdsKd, uds.Kuandu);

            uds.Gaodu = Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangUds.UdsGd, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangUds.UdsGd, uds.Gaodu);

            var udsType = c.GetPropertyValue(PropertyType.PiaoChuangUds.UdsType, enCoverMode.InheritAlways) as string;
            PiaoChuangType type;
            // If the text is null or matches no PiaoChuangType name, TryParse returns false and
            // type keeps its default value. That default is echoed into the result.
            Enum.TryParse(udsType, out type);
            uds.PiaoChuangType = type;
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangUds.UdsType, type);

            uds.UdsCxfs = Convert.ToInt32(c.GetPropertyValue(PropertyType.PiaoChuangUds.UdsCxfs, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangUds.UdsCxfs, uds.UdsCxfs);

            uds.LoubanKd = Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangUds.UdsLoubanKd, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangUds.UdsLoubanKd, uds.LoubanKd);

            uds.LoubanGd = Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangUds.UdsLoubanGd, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangUds.UdsLoubanGd, uds.LoubanGd);

            uds.LoubanHd = Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangUds.UdsLoubanHd, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangUds.UdsLoubanHd, uds.LoubanHd);

            // Ydgd is read with DifferenceInherit, while every other value here uses
            // InheritAlways.
            uds.Ydgd = Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangUds.UdsYdgd, enCoverMode.DifferenceInherit));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangUds.UdsYdgd, uds.Ydgd);
            //智能计算净尺寸

            c.Id = 1;
            // Smart mode needs JCSXJCCCHJG present and JCSXJCCC equal to boxed true; otherwise the
            // base calculation runs, still with Id 1.
            if (c.GetPropertyValue(PropertyType.JCSXJCCCHJG, result) != null && true.Equals(c.GetPropertyValue(PropertyType.JCSXJCCC, result)))
            {
                // Gzfl is converted to an integer here, and a null value becomes 0.
                switch (Convert.ToInt32(c.GetPropertyValue(PropertyType.Gzfl, enCoverMode.InheritAlways)))
                {
                    case 1:
                        base.Calculate(c);
                        break;
                    // Value 3 runs only CalculateFirst on the current result. Values 1, 0 and any
                    // other value run the base calculation.
                    case 3:
                        c.InterCalculator.CalculateFirst(PropertyType, result);
                        break;
                    default:
                        base.Calculate(c);
                        break;
                }
            }
            else
                base.Calculate(c);

            //读取零时参数
            if (c.GetPropertyValue(PropertyType.PiaoChuangUds.UdsInnerlIntObject.DesignApp, enCoverMode.InheritAlways) as string != null)
                uds.DesignApp = c.GetPropertyValue(PropertyType.PiaoChuangUds.UdsInnerlIntObject.DesignApp, enCoverMode.InheritAlways) as string;

            // The geometry run sees Id 1 and any DesignApp set above, and its return value
            // replaces result.
            result = uds.Calculate(result);
            result.BooleanOperations.Add(BooleanOperationsType.Difference);
            // The Id reset comes after the geometry run, so the whole calculation runs with Id 1.
            c.Id = 0;
            return result;
        }
        #endregion
    }
}
