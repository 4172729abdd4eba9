/*
 * Registers the "NVKZGLV" calculator for ComponentType.Qiang. DeductionUtil supplies the instances
 * to deduct, and a private check compares a component's DeductionCalAmount with a jctf total.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NVKZGLV")]
    public class QiangNvkzglvCalculator : BaseDeductionCalculator, IDeductionCalculator {

        /// <summary>
        /// Delegates directly to DeductionUtil.GetNvkzglvDeductInstance with i.Component.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i) {
            var hostInstance = i.Component;
            return DeductionUtil.GetNvkzglvDeductInstance(hostInstance);
        }

        private bool checkSGMJ(ModelInstance i) {
            //基槽土方
            double jctf = 0;
            //施工面积
            double deductionCalAmount = i.Component.GetValCondition(CalculateConstant.DeductionCalAmount, () => 0);
            // jctf is the sum of the MGroup keys when any exist, and otherwise the component's
            // CalResult. Keys of 1.5 and 2.0 give 3.5, so a DeductionCalAmount of 4 returns true,
            // while an equal amount returns false.
            if (i.MGroup.Keys.Count > 0) {
                jctf = i.MGroup.Keys.Sum();
            } else {
                jctf = i.Component.GetValCondition<Double>(CalculateConstant.CalResult, () => 0);
            }
            return deductionCalAmount > jctf;
        }
    }
}
