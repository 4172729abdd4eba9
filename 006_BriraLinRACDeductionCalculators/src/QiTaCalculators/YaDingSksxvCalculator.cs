/*
 * Exports a YaDing deduction calculator keyed SKSXV; it declares nothing itself, so changing its
 * behaviour means overriding members of BaseDeductionCalculator here.
 */
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators//模型树穴的扣减专用类
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.Framework;
    using BriraLin.RAC.Geometry.Core.ZhuGeometries;
    using BriraLin.RvtWrapper.Core.DB;
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.DB.Property;
    using BriraLin.RAC.Geometry.Core;

    /// <summary>
    /// A fresh instance is created per import, and the export is matched by the YaDing component
    /// type plus the SKSXV key.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IDeductionCalculator), ComponentType.YaDing, "SKSXV")]
    public class YaDingSksxvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {      
    }
}
