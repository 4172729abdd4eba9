/*
 * Computes the CeBi ZCZDK value from GetHFaceExclude for D12, scaled by a count. The count comes
 * from the first rule parameter: it is truncated to an int, passed with 1 to GetCountMinValue,
 * then stored as a double. Each face's value goes through FaceRangeRes with D12 as both range
 * arguments, and Calculate returns true.
 */
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core.EXT;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.Core.DB.Misc;
using BriraLin.RAC.Core.DB;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.ParameterCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IParameterCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.CeBiModel, @"ZCZDK")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CeBiZczdkCalculator : BaseParameterCalculator, IParameterCalculator
    {
        #region IParameterCalculator 成员

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Calculate(ProjectParameterRuleItem calcRule, InterResult interResult, CalculatorOptions calcOption)
        {
            ApplyProjectParameterRuleItem(calcRule);
            // A parameter of 3.8 truncates to 3, and -0.5 to 0, before GetCountMinValue receives
            // it.
            double D14 = Database.GetCountMinValue(1, (int)Database.GetFloat(calcRule.Parameters[0].Value));
            FaceRangeRes(calcRule, Faces, D12, D12, (face) =>
            {
                return  Database.GetHFaceExclude(face, D12) * D14;
            });
            return true;
        }
        #endregion
    }
}
