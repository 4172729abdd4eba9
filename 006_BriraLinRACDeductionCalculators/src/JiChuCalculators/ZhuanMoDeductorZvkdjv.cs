/*
 * Exports a ZhuanMo deduction calculator under its attribute key. BaseZhuanMoDeductionCalculators
 * supplies all deduction work, and the static members compare standard properties with those of
 * ZvkdjvImplant.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using Sp = BriraLin.RAC.Core.DB.Property.StandardProperties;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// NonShared means the container builds a fresh instance for every import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuanMo, "ZVKDJV")]
    public class ZhuanMoDeductorZvkdjv : BaseZhuanMoDeductionCalculators, IDeductionCalculator
    {
        // Methods
        public ZhuanMoDeductorZvkdjv()
        {
        }

        /// <summary>
        /// Invoked once before the type's first use; Initialize does nothing and the
        /// MatchesIdProperty result is discarded.
        /// </summary>
        static ZhuanMoDeductorZvkdjv()
        {
            Initialize();
            MatchesIdProperty();
        }
        internal static void Initialize() { }

        /// <summary>
        /// Standard Id is compared with SjrhProperty through IsEquals, and MatchesThickProperty
        /// compares Thick with SjxgProperty.
        /// </summary>
        internal static bool MatchesIdProperty()
        {
            return Sp.Id.IsEquals(ZvkdjvImplant.SjrhProperty);
        }
        internal static bool MatchesThickProperty()
        {
            return Sp.Thick.IsEquals(ZvkdjvImplant.SjxgProperty);
        }
        internal static void Release() { }
    }
}
