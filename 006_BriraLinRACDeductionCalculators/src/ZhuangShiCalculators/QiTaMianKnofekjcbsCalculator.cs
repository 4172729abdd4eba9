/*
 * Provides, through an MEF export keyed "KNOFEKJCBS" for ComponentType.QiTaMianKnofek, a NonShared
 * calculator that gathers no deducting components and applies no deduction. Both overrides replace
 * the base logic without calling it.
 */
using System.Collections.Generic;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 其他面扣板缝
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMianKnofek, "KNOFEKJCBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofekjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {

        #region IDeductionCalculator 成员

        /// <summary>
        /// Returns immediately, leaving the interim result o unchanged and ignoring the options i.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, BriraLin.RAC.Core.DB.Property.InterResult o)
        {
            return;
        }

        /// <summary>
        /// 获取扣减构件的集合
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public override IList<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // A new empty list is built on every call, so no component is ever gathered for
            // deduction, and a caller that adds to the list does not affect any later call.
            return new List<Core.DB.Component.Instances.ModelInstance>();
        }
        #endregion
    }
}
