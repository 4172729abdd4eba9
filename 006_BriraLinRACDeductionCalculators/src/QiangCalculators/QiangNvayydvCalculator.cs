/*
 * Registers the "NVAYYDV" deduction calculator for ComponentType.砼柱. It has an empty body, so it
 * behaves exactly like BaseQiangCalculator.
 */
namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Property;
    using BriraLin.RAC.DeductionCalculators;
    using BriraLin.RAC.Geometry;


    /// <summary>
    /// The export key, component type and NonShared policy together decide when MEF builds a fresh
    /// instance of this class.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.砼柱, "NVAYYDV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNvayydvCalculator : BaseQiangCalculator, IDeductionCalculator
    {
    }
}
