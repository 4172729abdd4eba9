/*
 * Computes SlHQC as the amount by which the instance's Hm value exceeds the project-wide QiangH
 * height, clamped at zero. It reads the same project-info text as QiangHqbCalculator and the key
 * that QiangHmCalculator's result carries.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using PropertyDefines = BriraLin.RAC.Core.DB.Property.PropertyDefines;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(
        typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator),
        ComponentType.Qiang,
        "HQC")]
    class QiangHqcCalculator : QiangCommonCalculator, BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            double value = 0.0;
            var text = RevitModel.ProjInfoMgr.GetProjectInfoText(CalculatorKeys.QiangH);
            double wallHeight = Convert.ToDouble(text);
            var size = CalculationManager.GetProperty(options.CurrentInstance, CalculatorKeys.Hm, options.IsQd);
            // With no Hm property the result stays 0.0.
            if (size != null)
            {
                // For example, Hm 3000 with wallHeight 2800 gives 200, while Hm 2500 gives Max(0,
                // -300) = 0.
                value = Math.Max(0, size.Value - wallHeight);
            }

            return new InterResult(CalculatorKeys.SlHQC, value);
        }
    }
}
