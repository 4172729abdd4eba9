/*
 * Builds the initialization result for a DK2 skylight component. Width, height, opening mode and a
 * numeric type code are read from the options, stored on a DingKongChuang2 and echoed into the
 * result. The base calculation then runs, with c.Id raised to 1 only when smart net-size mode is
 * on. After an optional DesignApp value is copied over, dk2 calculates last and its return value
 * becomes the result.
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
    /// <summary>
    /// NonShared creation gives every import its own calculator instance, and the export tags it
    /// for the PiaoChuang component type under DK2.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.PiaoChuang, "DK2")]
    public class PiaoChuangDk2Calculator : PiaoChuangCalculatorBase, IInitializationCalculator
    {
        #region IInitializationCalculator Members
        /// <summary>
        ///     计算构件
        /// </summary>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            var result = new InterResult();
            var dk2 = new DingKongChuang2();

            dk2.Kuandu = Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangDk.DkKd, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangDk.DkKd, dk2.Kuandu);
            dk2.Gaodu = Convert.ToDouble(c.GetPropertyValue(PropertyType.PiaoChuangDk.DkGd, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangDk.DkGd, dk2.Gaodu);
            dk2.DkCxfs = Convert.ToInt32(c.GetPropertyValue(PropertyType.PiaoChuangDk.DkCxfs, enCoverMode.InheritAlways));
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangDk.DkCxfs, dk2.DkCxfs);
            // A value that is not a string comes back as null from the as cast and falls into the
            // default case below.
            string dkType = c.GetPropertyValue(PropertyType.PiaoChuangDk.DkType, enCoverMode.InheritAlways) as string;

            // The first named type maps to 1 and the second to 2. Any other text, including null,
            // maps to 3.
            switch (dkType)
            {
                case "上悬顶窗":
                    dk2.DkNumType = 1;
                    break;
                case "下悬顶窗":
                    dk2.DkNumType = 2;
                    break;
                default:
                    dk2.DkNumType = 3;
                    break;
            }

            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangDk.DkNumType, dk2.DkNumType);

            //智能计算净尺寸
            if (c.GetPropertyValue(PropertyType.JCSXJCCCHJG, result) != null && true.Equals(c.GetPropertyValue(PropertyType.JCSXJCCC, result)))
            {
                // Smart net-size mode needs JCSXJCCCHJG to be present and JCSXJCCC to equal boxed
                // true. A null or non-bool value makes true.Equals return false and takes the
                // plain branch. Id is 1 only for this base call and is set back to 0 afterwards.
                c.Id = 1;
                base.Calculate(c);
                c.Id = 0;
            }
            else
                base.Calculate(c);

            //读取零时参数
            if (c.GetPropertyValue(PropertyType.PiaoChuangDk.DkInnerlIntObject.DesignApp, enCoverMode.InheritAlways) as string != null)
                dk2.DesignApp = c.GetPropertyValue(PropertyType.PiaoChuangDk.DkInnerlIntObject.DesignApp,
                    enCoverMode.InheritAlways) as string;

            // This runs after DesignApp may have been set, so the geometry sees it; the returned
            // object replaces result.
            result = dk2.Calculate(result);
            return result;
        }
        #endregion
    }
}
