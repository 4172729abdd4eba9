/*
 * Calculator for QiangMian under key "WFSKTEVA", created fresh for each import; it adds no members
 * and runs entirely on BaseDeductionCalculator's behaviour.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "WFSKTEVA")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianWfsktevaCalculator: BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
