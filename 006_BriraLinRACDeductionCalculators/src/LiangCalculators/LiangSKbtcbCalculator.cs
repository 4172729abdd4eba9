/*
 * Picks the deduction parts for the current member with a filter built from a width and height
 * limit in the calculation rule, then hands that filter to the inherited GetModelInstance. The
 * class is exported as the member deduction for the key "SKBTCB", and a new instance is made for
 * each request.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.GeometryInterface;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    /// <summary>
    /// 栏板扣减
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.LiangDeduction, "SKBTCB")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LiangSKbtcbCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 获取扣减构配件
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            var width = Convert.ToDouble(i.Task.CalRule.StringTable[EvaluateProperty.Width]);
            var height = Convert.ToDouble(i.Task.CalRule.StringTable[EvaluateProperty.Height]);
            // Both size limits are strict, so with a width of 300 a part whose ShapeAttr1 is 300
            // is left out. Only internal rectangles with IsChanged4Slot false pass.
            return GetModelInstance(i.ModelInstance, instance =>
                instance.LocationPType == ComponentPType.Internal
                && instance.DiamShapeTypeCategory == DiamShapeTypeCategory.Rectangle
                && instance.ShapeAttr1 < width
                && instance.ShapeAttr2 < height
                && instance.IsChanged4Slot == false);
        }
    }
}
