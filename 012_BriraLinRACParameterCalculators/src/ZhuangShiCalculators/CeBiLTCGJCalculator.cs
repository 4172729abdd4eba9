/*
 * Computes the CeBi LTCGJ value through three paths that return early, so only one of them runs.
 * SelHandle is checked first and records D17 for each face. LBMJZQD comes next and records LBMJ.
 * Otherwise the pipe down and up surfaces of all Faces are exported for each selected down and up
 * face. Each path uses D21 as its range value, and Calculate always returns true.
 */
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Enum;
using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.EXT;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Misc;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.ParameterCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IParameterCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.CeBiModel, @"LTCGJ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CeBiLtcgjCalculator : ZhuangShiParameterCalculator, IParameterCalculator
    {
        #region IParameterCalculator 成员

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Calculate(ProjectParameterRuleItem calcRule, InterResult interResult, CalculatorOptions calcOption)
        {
            ApplyProjectParameterRuleItem(calcRule);
            if (SelHandle)
            {
                FaceRangeRes(calcRule ,Faces, D21, D16, (face) =>
                {
                    return D17;
                });
                // Returning here keeps the LBMJZQD path and the pipe surface exports from adding
                // further results.
                return true;
            }
            if (LBMJZQD)
            {
                FaceRangeRes(calcRule, Faces, D21, D16, (face) =>
                {
                    return LBMJ;
                });
                return true;
            }
            SelectFaceRange(calcRule, Faces, (face) =>
            {
                return Database.GetDownFace(face);
            }).ForEach(face =>
            {
                InvokeExportFormula(calcRule, interResult, new FaceMethodParam() { Face = face }, (param) =>
                {
                    // Computed over all Faces, so every selected down face exports the same total;
                    // each export is then followed by the D21 and OUTC pair in RangeResult.
                    return Database.GetPipeDownSurface(Faces);
                }, calcOption);
                interResult.RangeResult.Add(D21);
                interResult.RangeResult.Add((double)(int)OUTC);
            });
            // Up faces follow down faces, so their entries come after the down face entries.
            SelectFaceRange(calcRule, Faces, (face) =>
            {
                return Database.GetUpFace(face);
            }).ForEach(face =>
            {
                InvokeExportFormula(calcRule, interResult, new FaceMethodParam() { Face = face }, (param) =>
                {
                    return Database.GetPipeUpSurface(Faces);
                }, calcOption);
                interResult.RangeResult.Add(D21);
                interResult.RangeResult.Add((double)(int)OUTC);
            });
            return true;
        }
        #endregion
    }
}
