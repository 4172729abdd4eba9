/*
 * Registers a column deduction calculator under key VKTJV. Its deduction set combines the
 * structural foundations accepted by HasMatch with the base-line bounding boxes of the
 * architectural walls. The deduction itself is inherited from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.柱, "VKTJV")]
    public class ZhuVktjvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            var rvtInstants = from a in i.RevitOutModelInstances.OfType<ModelRvtStructuralFoundationInstance>()
                              where this.HasMatch(a)
                              select a; 

            List<ModelInstance> comInstants = rvtInstants.Cast<ModelInstance>().ToList();
            // Wall base boxes come from every wall, deleted or not. Distinct with
            // ModelInstanceEqualComparar removes duplicates among those boxes only, not against
            // the foundations already in the list.
            var wallBases = i.RevitOutModelInstances.OfType<ModelRvtArchnitecturWallInstance>().Select(m=>m.WallBaseLineBoundingBox).Cast<ModelInstance>().Distinct(new ModelInstanceEqualComparar());
            comInstants.AddRange(wallBases);
            return comInstants;
        }

        /// <summary>
        /// Deleted instances are rejected first, and a 条基 is accepted outright. Otherwise the
        /// instance must carry a 颜色 parameter whose value text equals "66,244,66"; a null
        /// ParameterCollection means no match.
        /// </summary>
        private bool HasMatch(ModelInstance i)
        {
            if (i.IsDeleted)
                return false;
            if (i.ComponentType == ComponentType.条基)
                return true;
            return i.ParameterCollection != null && i.ParameterCollection.Any(kvp => string.Equals("颜色", kvp.Key) && string.Equals("66,244,66", kvp.Value.ToString()));
        }
    }
}
