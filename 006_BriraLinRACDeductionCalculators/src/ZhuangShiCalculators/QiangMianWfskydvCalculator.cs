/*
 * Calculator for QiangMian under key "WFSKYDV" that derives from BaseDeductionCalculator and
 * overrides only GetDeductComponents. That override narrows the components to deduct down to the
 * current ModelInstance's related BanQi components, and all other steps stay with the base class.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Revit.Calculator.Common;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "WFSKYDV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianWfskydvCalculator: BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // The matches are copied into a new list, so callers can change the result without
            // affecting the query; the list is empty when no BanQi is related.
            IList<ModelInstance> ids = new List<ModelInstance>();
            var mod = (ModelInstance)i.CurrentConponent;
            var ks = mod.GetCBComponents().Where(km => km.ComponentType == ComponentType.BanQi);
            foreach (var item in ks)
            {
                ids.Add(item);
            }
            return ids;
        }
    }
}
