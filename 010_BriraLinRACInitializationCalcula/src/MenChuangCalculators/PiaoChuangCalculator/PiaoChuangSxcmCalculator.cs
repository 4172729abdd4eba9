/*
 * Builds the result for an Sxcm bay-window component from its Pzfs setting. The base calculation
 * runs, with c.Id set to 1 only when smart net-size mode is on. Then an optional DesignApp is
 * copied over and the ShuangXiangChuangMen calculates. Difference is appended, and the Peizhishan
 * result sets from sxcm are merged in.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.PiaoChuang, "Sxcm")]
    public class PiaoChuangSxcmCalculator : PiaoChuangCalculatorBase, IInitializationCalculator
    {
        #region IInitializationCalculator Members
        /// <summary>
        ///     计算构件
        /// </summary>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            var result = new InterResult();
            var sxcm = new ShuangXiangChuangMen();

            //pzfs = 0、左侧上下配置，1、右侧上下配置    默认为0
            int pzfs = Convert.ToInt32(c.GetPropertyValue(PropertyType.PiaoChuangSxcm.SxcmPzfs, enCoverMode.InheritAlways));
            // A null SxcmPzfs becomes 0 through Convert.ToInt32, so it echoes the same value as
            // the 0 setting.
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangSxcm.SxcmPzfs, pzfs);
            sxcm.Pzfs = pzfs;

            //智能计算净尺寸
            if (c.GetPropertyValue(PropertyType.JCSXJCCCHJG, result) != null && true.Equals(c.GetPropertyValue(PropertyType.JCSXJCCC, result)))
            {
                // Smart mode requires JCSXJCCCHJG present and JCSXJCCC equal to boxed true. Id is
                // 1 only around this base call.
                c.Id = 1;
                base.Calculate(c);
                c.Id = 0;
            }
            else
                base.Calculate(c);

            //读取零时参数
            if (c.GetPropertyValue(PropertyType.PiaoChuangSxcm.SxcmInnerlIntObject.DesignApp, enCoverMode.InheritAlways) as string != null)
                sxcm.DesignApp = c.GetPropertyValue(PropertyType.PiaoChuangSxcm.SxcmInnerlIntObject.DesignApp, enCoverMode.InheritAlways) as string;

            // The run happens after DesignApp may have been set, and its return value replaces
            // result.
            result = sxcm.Calculate(result);
            result.BooleanOperations.Add(BooleanOperationsType.Difference);

            //计算配置扇参数
            result.Update(sxcm.PeizhishanCanshu.PzsUseResult);
            // PzsUseResult is merged first and PzsResult second, both taken from sxcm after its
            // calculation.
            result.Update(sxcm.PeizhishanCanshu.PzsResult);

            return result;
        }
        #endregion
    }
}
