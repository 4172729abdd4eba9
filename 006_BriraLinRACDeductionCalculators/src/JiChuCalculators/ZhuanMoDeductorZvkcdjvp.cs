/*
 * Joins the ZhuanMo base calculator with its own choice of deductible components. From the
 * sub-results under the parent options it keeps model instances whose ZvkcdjvpImplant BhcdProperty
 * value is above zero. Static helpers compare standard Id and Thick with the implant's
 * SjrhProperty and SjxgProperty.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using Sp = BriraLin.RAC.Core.DB.Property.StandardProperties;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuanMo, "ZVKCDJVP")]
    public class ZhuanMoDeductorZvkcdjvp : BaseZhuanMoDeductionCalculators, IDeductionCalculator
    {
        // Methods
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Each InterResult found in SubCalculatorType contributes its ModelInstance
            // components, filtered by HasProtectionLength. Other entry types are skipped by
            // OfType, so having no InterResult gives an empty array, and ToArray fixes the result
            // when called.
            return (from j in i.ParentCalculatorOptions.SubCalculatorType.OfType<InterResult>()
                    from n in j.ComponentInstances.OfType<ModelInstance>()
                    where HasProtectionLength(n)
                    select n).ToArray<ModelInstance>();
        }

        public ZhuanMoDeductorZvkcdjvp()
        {
        }

        private bool HasProtectionLength(ModelInstance i)
        {
            // Strictly greater than zero: 1.2 keeps the instance, while 0, any negative and NaN
            // drop it.
            return 0.0 < i.CountIndexGetValue(ZvkcdjvpImplant.BhcdProperty, 0.0);
        }
        /// <summary>
        /// Runs once before first use, calling the empty Initialize and then MatchesIdProperty,
        /// whose result is discarded.
        /// </summary>
        static ZhuanMoDeductorZvkcdjvp()
        {
            Initialize();
            MatchesIdProperty();
        }
        internal static void Initialize() { }

        internal static bool MatchesIdProperty()
        {
            return Sp.Id.IsEquals(ZvkcdjvpImplant.SjrhProperty);
        }
        internal static bool MatchesThickProperty()
        {
            return Sp.Thick.IsEquals(ZvkcdjvpImplant.SjxgProperty);
        }
        internal static void Release() { }
    }
}
