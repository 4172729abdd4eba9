/*
 * Makes BaseQiangCalculator available as the IDeductionCalculator for ComponentType.砼柱 and key
 * "NVAFQZM". The empty body means no base behaviour is overridden.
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
    /// NonShared keeps MEF from reusing one instance across imports, so each caller gets a new one.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.砼柱, "NVAFQZM"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNvafqzmCalculator : BaseQiangCalculator, IDeductionCalculator
    {
    }
}
