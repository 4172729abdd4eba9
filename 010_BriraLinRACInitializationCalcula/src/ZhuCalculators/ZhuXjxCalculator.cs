/*
 * Exported as the ZHU calculator for "XJX", with a new instance for each import. Calculate returns
 * the inherited GetZhuHzb() when a root instance exists and passes IsCyclicQiang, and returns
 * 0.075 otherwise.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.ZHU, "XJX")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuXjxCalculator : ZhuCommonCalculator, IInitializationCalculator
    {
        #region IInitializationCalculator 成员

        public InterResult Calculate(CalculatorOptions o)
        {
            ModelInstance rootInst = DomainUtil.FindRoot(o.ComponentInstance.GetDomain(), o.ComponentInstance);
            if (rootInst != null && IsCyclicQiang(rootInst))
            {
                return this.GetZhuHzb();
            }
            return 0.075;
        }

        /// <summary>
        /// Calls in this class reach this private method instead of the inherited
        /// ZhuCommonCalculator.IsCyclicQiang, and it returns false for any instance, so Calculate
        /// yields 0.075.
        /// </summary>
        private bool IsCyclicQiang(ModelInstance rootInst)
        {
           return false;
        }

        #endregion
    }
}
