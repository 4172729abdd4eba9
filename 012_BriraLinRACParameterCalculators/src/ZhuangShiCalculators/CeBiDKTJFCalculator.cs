/*
 * Registers a calculator for the CeBi DKTJF key that only applies the rule item and reports
 * success. Nothing is added to the InterResult here; the only work is the
 * ApplyProjectParameterRuleItem call before Calculate returns true.
 */
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.ParameterCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IParameterCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.CeBiModel, @"DKTJF")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CeBiDktjfCalculator : BaseParameterCalculator, IParameterCalculator
    {
        #region IParameterCalculator 成员

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Calculate(ProjectParameterRuleItem calcRule, InterResult interResult, CalculatorOptions calcOption)
        {
            ApplyProjectParameterRuleItem(calcRule);
            return true;
        }
        #endregion
    }
}
