/*
 * Registers a wall-face calculator under WTKPDVA that declares no members, so its behaviour is
 * whatever BaseDeductionCalculator provides.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared makes the MEF container create a new instance for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QM_WALL3D, "WTKPDVA")]
    public class QiangMianWtkpdvaCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
