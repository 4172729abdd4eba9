/*
 * Collects the components to deduct with the inherited GetDeductComponents and stores them in
 * this.Components. It then applies the deduction through SetDeductValueByLenWitGeoArea, using one
 * thickness from the calculation rule for all three values.
 */
using System;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Geometry.GeometryInterface;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    /// <summary>
    /// 草图楼梯踢面扣减
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.LiangDeduction, "SKCSXV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LiangSkcsxvCalculator : LiangDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 设置扣减值
        /// </summary>
        /// <param name="i"></param>
        /// <param name="o"></param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            //获取扣减的构件
            this.Components = GetDeductComponents(i);

            // A null result skips the deduction step, so nothing is set on o.
            if (this.Components != null)
            {
                //设置扣减值
                var defaultValue = Convert.ToDouble(i.Task.CalRule.StringTable[EvaluateProperty.Thickness]);
                // The thickness is read only when components exist, and the same number, for
                // example 0.2, is passed as each of the three values.
                SetDeductValueByLenWitGeoArea(i, o, defaultValue, defaultValue, defaultValue);
            }
        }
    }
}
