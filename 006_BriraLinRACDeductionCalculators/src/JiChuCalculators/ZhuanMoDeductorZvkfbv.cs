/*
 * Exports a ZhuanMo deduction calculator whose behaviour comes from
 * BaseZhuanMoDeductionCalculators, adding only a tolerance comparison for doubles and empty
 * Initialize and Release hooks.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using Sp = BriraLin.RAC.Core.DB.Property.StandardProperties;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuanMo, "ZVKFBV")]
    public class ZhuanMoDeductorZvkfbv : BaseZhuanMoDeductionCalculators, IDeductionCalculator
    {
        // Methods
        public ZhuanMoDeductorZvkfbv()
        {
        }

        /// <summary>
        /// Uses a strict absolute tolerance of 1E-05. For example, 2.0 and 2.000004 differ by 4E-06
        /// and match, while 2.0 and 2.00002 differ by 2E-05 and do not.
        /// </summary>
        internal static bool IsNearlyEqual(double i, double o) {
            return Math.Abs(i - o) < 1E-05;
        }
        internal static void Initialize(){ }

        internal static void Release()
        {
        }
    }
}
