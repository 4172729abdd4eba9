/*
 * Registers the "NVKTBV" calculator for ComponentType.Qiang. It takes the instances DeductionUtil
 * finds for the component and removes some of them before returning the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.Framework;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Rules;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators {
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NVKTBV")]
    public class QiangNvktbvCalculator : BaseDeductionCalculator, IDeductionCalculator {

        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i) {
            var hostInstance = i.Component;
            var list = DeductionUtil.GetNvktbvDeductInstance(hostInstance);
            //去掉钢筋的扣减
            list = list.Where(l => {
                var value = l.Component.GetValCondition(CalculateConstant.CorrelationQuotaName, () => "");
                // An instance is dropped when its CorrelationQuotaName contains either code, using
                // an ordinal, case-sensitive match. A missing name defaults to an empty string, so
                // that instance is kept.
                return !value.Contains("HPB5_161") && !value.Contains("E4A1BD94B29F41AA96253FC202004CF3");
            }).ToList();
            // ToList runs the filter once, so the caller receives a materialized list rather than
            // a deferred query.
            return list;
        }

    }
}
