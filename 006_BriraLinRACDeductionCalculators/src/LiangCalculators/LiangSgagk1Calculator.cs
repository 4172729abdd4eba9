/*
 * Exports an IDeductionCalculator for the key "SGAGK1" under ComponentType.Kolonn. The class body
 * is empty, so every deduction result comes straight from LiangDeductionCalculator.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Quantity;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    /// <summary>
    /// With NonShared, MEF creates a separate instance for each import, so base-class state isn't
    /// shared between the callers that receive one.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Kolonn, "SGAGK1")]
    public class LiangSgagk1Calculator : LiangDeductionCalculator, IDeductionCalculator
    {
    }
}
