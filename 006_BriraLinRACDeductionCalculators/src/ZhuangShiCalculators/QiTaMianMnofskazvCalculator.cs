/*
 * Declares the deduction calculator for QiTaMian components with code MNOFSKAZV. It defines no
 * members and relies fully on BaseZhuangShiDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared gives each import its own instance, so per-calculation state cannot leak between
    /// imports.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "MNOFSKAZV")]
    public class QiTaMianMnofskazvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
