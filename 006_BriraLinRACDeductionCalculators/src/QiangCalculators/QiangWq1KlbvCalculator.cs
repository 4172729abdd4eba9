/*
 * Registers a deduction calculator for Qiang key WQ1KLBV that overrides only GetDeductComponents.
 * It returns components only when the model code reads as 1. In that case the list holds the
 * instance itself plus, if Mercerize returns one, a second instance flagged Indeduce.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    #region QiangWq1KlbvCalculator

    /// <summary>
    /// QiangWq1KlbvCalculator
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "WQ1KLBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWq1KlbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // A null or empty ModelCode counts as 0; any other text goes through int.Parse. For
            // example, "2" parses to 2, fails the next check, and yields an empty list.
            int modelCount = (null == i.ModelInstance.ModelCode || "" == i.ModelInstance.ModelCode) ? 0 : int.Parse(i.ModelInstance.ModelCode);
            if (modelCount != 1)
            {
                return new List<ModelInstance>();
            }

            var modelInstances = new List<ModelInstance>();

            modelInstances.Add(i.ModelInstance);
            // If this returns null, the list holds only the original instance.
            var _modelInstance = this.Mercerize(i, i.ModelInstance, "qpXiO3u0FkqpTf6kYkYGRw0028", null);
            if (null != _modelInstance)
            {
                // The flag is set before the instance is added, so callers see it marked Indeduce.
                _modelInstance.TPD_DirectFlag = TPD_DirectFlag.Indeduce;
                modelInstances.Add(_modelInstance);
            }

            return modelInstances;
        }
    }

    #endregion
}
