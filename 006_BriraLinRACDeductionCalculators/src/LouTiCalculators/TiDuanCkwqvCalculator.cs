/*
 * Overrides the deduction set with the model's OpeningDoor instances, filtered in two passes
 * before BaseDeductionCalculator's inherited logic uses them. It is exported under
 * ComponentType.CompoundStructure with "CKWQV", and NonShared gives one instance per import.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.CompoundStructure, "CKWQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiDuanCkwqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        #region Ovverrides of BaseDeductionCalculator

        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions model)
        {
           // The OpeningDoor list is filtered first by IntersectWith, then by OpenningNotExist,
           // and each FindAll yields a new list. Because IntersectWith returns true for every
           // instance, the outcome currently depends only on OpenningNotExist.
           return model.Repository.GetInstancesByCategory(ComponentType.OpeningDoor).FindAll(IntersectWith).FindAll(OpenningNotExist);
        }

        #endregion

        #region IntersectWithWall

        private bool IntersectWith(ModelInstance o)
        {
            return true;
        }

        #endregion
    }
}
