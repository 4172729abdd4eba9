/*
 * Computes the CeBi DKJF value through one of three paths chosen by two inherited flags. SelHandle
 * takes priority and records the projected area of each face against the first rule parameter.
 * Otherwise, when WPKLMJZQD is false, the whole face set goes to RoofWallCount. When it is true,
 * each face records the curtail wall face value plus its projected area against GetWPKLMJ.
 * Calculate returns true on every path.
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
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.ParameterCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IParameterCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.CeBiModel, @"DKJF")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CeBiDkjfCalculator : ZhuangShiParameterCalculator, IParameterCalculator
    {
        #region IParameterCalculator 成员

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Calculate(ProjectParameterRuleItem calcRule, InterResult interResult, CalculatorOptions calcOption)
        {
            ApplyProjectParameterRuleItem(calcRule);
            if (SelHandle)
            {
                // The parameter object itself, not its Value, is passed here, so this FaceRangeRes
                // call resolves to an overload that takes a rule parameter, with 0 as its second
                // range argument.
                FaceRangeRes(calcRule, Faces, calcRule.Parameters[0], 0, (face) =>
                {
                    return GetProjectedArea(face);
                });
            }
            else
            {
                if (WPKLMJZQD == false)
                {
                    RoofWallCount(calcRule, Faces, GetWPKLMJ, interResult, true,false);
                }
                else
                {
                    FaceRangeRes(calcRule, Faces, GetWPKLMJ, 0, (face) =>
                    {
                        return Database.GetCurtailWallFace(face) + GetProjectedArea(face);
                    });
                }
            }   
            return true;
        }
        #endregion
    }
}
