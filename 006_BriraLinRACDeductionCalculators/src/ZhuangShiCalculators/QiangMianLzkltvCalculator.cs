/*
 * Supplies a deduction calculator that declares no members of its own, so all of its behavior is
 * inherited from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using PvLogiciels.dotNetProtector;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared gives each MEF import its own instance, and the export keys the class by QiangMian
    /// and the code LZKLTV.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), (ComponentType)ZhuangShiComponentType.QiangMian, "LZKLTV")]
    public class QiangMianLzkltvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {       
    }
}
