/*
 * Builds the result for an Sscm bay-window component from its Pzfs setting. The base calculation
 * runs, with c.Id set to 1 only in smart net-size mode. Then an optional DesignApp is copied over
 * and the ShuangSuoChuangMen calculates. The Peizhishan result sets taken from sscm are then
 * merged into the returned result.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.PiaoChuang, "Sscm")]
    public class PiaoChuangSscmCalculator : PiaoChuangCalculatorBase, IInitializationCalculator
    {
        #region IInitializationCalculator Members
        /// <summary>
        ///     计算构件
        /// </summary>
        /// <returns></returns>
        public InterResult Calculate(CalculatorOptions c)
        {
            var result = new InterResult();
            var sscm = new ShuangSuoChuangMen();

            //pzfs = 1、上下槽铝推拉门；2、上下槽钢推拉门	默认为1
            int pzfs = Convert.ToInt32(c.GetPropertyValue(PropertyType.PiaoChuangSscm.SscmPzfs, enCoverMode.InheritAlways));
            // A null SscmPzfs becomes 0 through Convert.ToInt32. That 0 is echoed and stored as
            // read.
            result.AppendDynamicProp(PropertyTypeResult.PiaoChuangSscm.SscmPzfs, pzfs);
            sscm.Pzfs = pzfs;

            //智能计算净尺寸
            if (c.GetPropertyValue(PropertyType.JCSXJCCCHJG, result) != null && c.GetPropertyValue(PropertyType.JCSXJCCC, result) != null && (bool)c.GetPropertyValue(PropertyType.JCSXJCCC, result))
            {
                // Smart mode needs JCSXJCCCHJG and JCSXJCCC both present and JCSXJCCC true. Id is
                // 1 only for this base call.
                c.Id = 1;
                base.Calculate(c);
                c.Id = 0;
            }
            else
                base.Calculate(c);

            // DesignApp is only overwritten when the property holds a string.
            if (c.GetPropertyValue(PropertyType.PiaoChuangSscm.SscmInnerlIntObject.DesignApp, enCoverMode.InheritAlways) as string != null)
                sscm.DesignApp = c.GetPropertyValue(PropertyType.PiaoChuangSscm.SscmInnerlIntObject.DesignApp,
                    enCoverMode.InheritAlways) as string;

            // The returned object replaces result. Difference is appended to its BooleanOperations
            // list afterwards.
            result = sscm.Calculate(result);

            result.BooleanOperations.Add(BooleanOperationsType.Difference);

            //计算配置扇参数
            result.Update(sscm.PeizhishanCanshu.PzsUseResult);
            // PzsUseResult and then PzsResult are merged from sscm's PeizhishanCanshu into result,
            // in that order, after the geometry run.
            result.Update(sscm.PeizhishanCanshu.PzsResult);

            return result;
        }
        #endregion
    }
}
