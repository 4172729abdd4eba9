/*
 * Exports a YaDing deduction calculator keyed SKGZV that goes through
 * YaDingBaseDeductionCalculator; since that intermediate class is empty, it behaves like the
 * direct BaseDeductionCalculator subclasses.
 */
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators//模型挂钟的扣减模板专用类
{
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Geometry.Core.ZhuGeometries;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RvtWrapper.Core.DB;
    using BriraLin.RAC.Core.DB.Property;
    using BriraLin.RAC.Geometry.Core;
    /// <summary>
    /// Unlike its sibling calculators, this one inherits from YaDingBaseDeductionCalculator, so
    /// members added there would reach it.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IDeductionCalculator), ComponentType.YaDing, "SKGZV")]
    public class YaDingSkgzvCalculator : YaDingBaseDeductionCalculator, IDeductionCalculator
    {      
    }
}
