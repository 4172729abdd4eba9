/*
 * Registers a YaDing deduction calculator under the key SKBTCB; the class declares no members, so
 * every calculation it performs is inherited unchanged from BaseDeductionCalculator.
 */
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators//空心八角柱的扣减专用类
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Geometry.Core.ZhuGeometries;
    using BriraLin.RvtWrapper.Core.DB;
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.DB.Property;
    using BriraLin.RAC.Geometry.Core;
    /// <summary>
    /// NonShared tells MEF to create a separate instance for each import instead of handing out one
    /// shared object.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IDeductionCalculator), ComponentType.YaDing, "SKBTCB")]
    public class YaDingSkbtcbCalculator : BaseDeductionCalculator, IDeductionCalculator
    {      
    }
}
