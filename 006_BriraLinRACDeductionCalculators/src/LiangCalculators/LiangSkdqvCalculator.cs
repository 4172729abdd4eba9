/*
 * Chooses the parts to deduct from the current member with a filter built from a width and height
 * limit in the calculation rule, passed to the inherited GetModelInstance. The class is exported
 * under the key "SKDQV".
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
    /// 灯槽模板扣减
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.LiangDeduction, "SKDQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LiangSkdqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        #region 获取扣减构配件
        /// <summary>
        /// 获取扣减构配件
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Both limits come from the rule's string table; a null value becomes 0 and text that
            // is not a number throws.
            double width = Convert.ToDouble(i.Task.CalRule.StringTable[EvaluateProperty.Width]),
                height = Convert.ToDouble(i.Task.CalRule.StringTable[EvaluateProperty.Height]);
            // Only parts sized by shape attribute, with shape type code 82, in contact with the
            // member, and strictly smaller on both limits pass. With a height of 150, a part whose
            // ShapeAttr2 is 150 is excluded.
            return GetModelInstance(i.ModelInstance, instance =>
                instance.DiamShapeTypeCategory == DiamShapeTypeCategory.ByShapeAttribute
                && instance.ShapeTypeCode == 82
                && instance.ShapeAttr1 < width
                && instance.ShapeAttr2 < height
                && instance.LocationPType == ComponentPType.Contact);
        }
        #endregion
    }
}
