/*
 * Declares a calculator that inherits all of its logic from BaseZhuangShiDeductionCalculator. It
 * is exported for QiTaMian under the code OFSBQSC, which is the string written in the attribute.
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
    /// The export key is OFSBQSC; matching uses this string, not the class name.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "OFSBQSC")]
    public class QiTaMianOfssebqscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
