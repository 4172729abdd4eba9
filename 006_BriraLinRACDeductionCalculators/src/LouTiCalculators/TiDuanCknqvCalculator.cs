/*
 * Changes only which components are deducted. The list is the model's Window instances that pass
 * the inherited OpenningNotExist test, and the rest of the calculation comes from
 * BaseDeductionCalculator. It is exported under ComponentType.CompoundStructure with "CKNQV", one
 * instance per import.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.CompoundStructure, "CKNQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiDuanCknqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        #region Ovverrides of BaseDeductionCalculator

        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions model)
        {
           // Pulls every Window instance from the model's repository, then keeps those for which
           // OpenningNotExist returns true. FindAll returns a new list and leaves its source
           // untouched. No matches give an empty list.
           return model.Repository.GetInstancesByCategory(ComponentType.Window).FindAll(OpenningNotExist);
        }

        #endregion
    }
}
