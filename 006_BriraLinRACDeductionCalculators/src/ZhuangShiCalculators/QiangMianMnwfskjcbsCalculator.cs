/*
 * Supplies a deduction calculator that forwards the deduction itself to
 * DeductMingWaiQiangMianJiLaw. It also replaces how candidate components are gathered: it reads
 * rows of t_component whose a_owner_structure matches the current instance's component id or is
 * null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.FINISHING_FINISHED_GROSS_FOR_MEASUREMENT, "MNWFSKJCBS")]
    public class QiangMianMnwfskjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Null options or a null result skip the deduction without raising an error.
            if (i != null && o != null)
            {
                base.DeductMingWaiQiangMianJiLaw(i, o);
            }
        }

        /// <summary>
        /// Unlike DedcutCompoent, this method does not check i for null, so a null argument fails
        /// when i.Instance is read.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            this.CalculatorfingerPrint = this.GetType().FullName;

            List<ModelInstance> res = new List<ModelInstance>();
            // Appending an empty string turns a null ComponentId into an empty string. Doubling
            // each single quote keeps the value inside the SQL literal, so A'1 becomes A''1.
            string ownerId = (i.Instance.ComponentId + "").Replace("'", "''");
            string sqlGetComponent = "select t.* from t_component t where t.a_owner_structure = '" + ownerId + "' or t.a_owner_structure is null";
            // The table name is assigned before GetEntityInstance fills res from the query.
            this.DeductedTableName = "t_component";
            this.GetEntityInstance(sqlGetComponent, res);
            return res;
        }
    }
}
