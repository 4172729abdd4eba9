/*
 * Builds the result for a PBG bay-window component. Material, frame, face-area and hole values are
 * read from the options and echoed into the result. Smart net-size mode picks between
 * CalculateFirst and the base calculation according to the PbgHdcasxz option. The same option,
 * read raw from PropertySource, then chooses which thickness property feeds Houdu. After the size
 * values are set, the PiaoBianGuang is calculated, and a Difference boolean operation is
 * guaranteed on the result.
 */
using System;
using System.Collections.Generic;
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.PiaoChuang, "PBG")]
    public class PiaoChuangPbgCalculator : PiaoChuangCalculatorBase, IInitializationCalculator
    {
        #region IInitializationCalculator Members
        /// <summary>
        ///     计算构件
        /// </summary>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            var result = new InterResult();
            var pbg = new PiaoBianGuang();
            //监听制品类型-玻璃 
            if (c.Host.UpperBeader.type == 3)
                pbg.HasSD = true;
            // Non-string material values come back as null from the as cast; null is stored and
            // echoed unchanged.
            pbg.HdMaterial = c.GetPropertyValue(PropertyType.PiaoChuangPbg.PbgHdgc, enCoverMode.InheritAlways) as string;
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangPbg.PbgHdgc, pbg.HdMaterial);
            pbg.ZzMaterial = c.GetPropertyValue(PropertyType.PiaoChuangPbg.PbgZzgc, enCoverMode.InheritAlways) as string;
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangPbg.PbgZzgc, pbg.ZzMaterial);
            // A null PbgXkjz or PbgZkjz becomes 0 through Convert.ToInt32.
            pbg.PbgXkjz = Convert.ToInt32(c.GetPropertyValue(PropertyType.PiaoChuangPbg.PbgXkjz, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangPbg.PbgXkjz, pbg.PbgXkjz);
            pbg.PbgZkjz = Convert.ToInt32(c.GetPropertyValue(PropertyType.PiaoChuangPbg.PbgZkjz, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangPbg.PbgZkjz, pbg.PbgZkjz);
            // Gzfl is kept as a string because option 1 in smart mode compares it against a
            // frame-kind name.
            pbg.Gzfl = c.GetPropertyValue(PropertyType.Gzfl, enCoverMode.InheritAlways) as string;
            result.AppendFixedProp(PropertyType.Gzfl, pbg.Gzfl);
            pbg.Gzwz = c.GetPropertyValue(PropertyType.Gzwz, enCoverMode.InheritAlways) as string;
            result.AppendFixedProp(PropertyType.Gzwz, pbg.Gzwz);

            // A null PbgHdmj or PbgHdhblx becomes 0.
            pbg.Hdmj = Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangPbg.PbgHdmj, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangPbg.PbgHdmj, pbg.Hdmj);
            pbg.Hdhblx = Convert.ToInt32(c.GetPropertyValue(PropertyType.PiaoChuangPbg.PbgHdhblx, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangPbg.PbgHdhblx, pbg.Hdhblx);

            //智能计算净尺寸
            if (c.GetPropertyValue(PropertyType.JCSXJCCCHJG, result) != null && true.Equals(c.GetPropertyValue(PropertyType.JCSXJCCC, result)))
            {
                // Smart mode requires JCSXJCCCHJG to be present and JCSXJCCC to equal boxed true.
                // Id is 1 only inside this switch.
                c.Id = 1;
                switch (Convert.ToInt32(c.GetPropertyValue(PropertyType.PiaoChuangPbg.PbgHdcasxz, enCoverMode.InheritAlways)))
                {
                    case 1:
                        if (pbg.Gzfl == "凹框")
                            c.InterCalculator.CalculateFirst(PropertyType, result);
                        else
                            base.Calculate(c);
                        // For option 1 the frame kind picks between CalculateFirst and the base
                        // calculation, each run once.
                        break;
                    // Option 3 always runs CalculateFirst on the current result and never calls
                    // the base calculation.
                    case 3:
                        c.InterCalculator.CalculateFirst(PropertyType, result);
                        break;
                    // Option 2, any other value, and a null option (Convert gives 0) fall back to
                    // the base calculation.
                    default:
                        base.Calculate(c);
                        break;
                }
                c.Id = 0;
            }
            else
                base.Calculate(c);

            // This reads the option straight from PropertySource by PropName instead of through
            // GetPropertyValue. Option 1 takes the PbgHdcldhdg thickness, options 2 and 3 take
            // PbgHdcldhd, and any other value leaves Houdu unassigned.
            switch (Convert.ToInt32(c.PropertySource[PropertyType.PiaoChuangPbg.PbgHdcasxz.PropName]))
            {
                case 1:
                    pbg.Houdu =
                        Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangPbg.PbgHdcldhdg,
                            enCoverMode.InheritAlways));
                    break;
                case 2:
                    pbg.Houdu =
                        Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangPbg.PbgHdcldhd,
                            enCoverMode.InheritAlways));
                    break;
                case 3:
                    pbg.Houdu =
                        Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangPbg.PbgHdcldhd,
                            enCoverMode.InheritAlways));
                    break;
            }

            // The hole width and height are set after Houdu, right before the geometry run that
            // uses them.
            pbg.Kuandu = Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangPbg.PbgHdcljkd, enCoverMode.InheritAlways));
            pbg.Gaodu = Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangPbg.PbgHdcljgd, enCoverMode.InheritAlways));

            // The first run uses every size except DesignApp, which is read just below.
            result = pbg.Calculate(result);//玻璃计算放到下面

            //读取零时参数
            if (c.GetPropertyValue(PropertyType.PiaoChuangPbg.PbgInnerlIntObject.DesignApp, enCoverMode.InheritAlways) as string != null)
                pbg.DesignApp = c.GetPropertyValue(PropertyType.PiaoChuangPbg.PbgInnerlIntObject.DesignApp, enCoverMode.InheritAlways) as string;

            // The calculation is repeated after DesignApp may have been set. If it returns null,
            // the result of the first run is kept.
            if (pbg.Calculate(result) != null)
                result = pbg.Calculate(result);

            // If the returned result has no BooleanOperations list, a new one is created, so
            // Difference is present either way.
            if (result.BooleanOperations != null)
                result.BooleanOperations.Add(BooleanOperationsType.Difference);
            else
                result.BooleanOperations = new List<BooleanOperationsType> { BooleanOperationsType.Difference };

            return result;
        }
        #endregion
    }
}
