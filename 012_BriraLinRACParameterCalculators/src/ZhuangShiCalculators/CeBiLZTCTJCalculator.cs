/*
 * Computes the CeBi ZTCTJ value, with extra export passes that depend on how many UP and BOTTOM
 * sub-items InterResult holds. SelHandle records D19 per face against D10 and D11. Otherwise, when
 * ZTCJMJZQD is false, up faces export the projected area of all Faces minus their bottom
 * horizontal part, and bottom horizontal faces export zero. When ZTCJMJZQD is true, up faces
 * export D7 instead. After these exports the sub-items are counted and compared with D12 to decide
 * on further passes, each export being followed by a D11 and OUTC pair in RangeResult.
 */
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Enum;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.EXT;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.Core.DB.Misc;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.ParameterCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IParameterCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.CeBiModel, @"ZTCTJ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CeBiLztctjCalculator : ZhuangShiParameterCalculator, IParameterCalculator
    {
        #region IParameterCalculator 成员

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Calculate(ProjectParameterRuleItem calcRule, InterResult interResult, CalculatorOptions calcOption)
        {
            ApplyProjectParameterRuleItem(calcRule);
            if (SelHandle)
            {
                // D10 and D11 are the range arguments and D19 is the value for every face; no
                // sub-items are counted on this path.
                FaceRangeRes(calcRule, Faces, D10, D11, (face) =>
                {
                    return D19;
                });
            }
            else
            {
                if (ZTCJMJZQD == false)
                {
                    SelectFaceRange(calcRule, Faces, (face) =>
                    {
                        return Database.GetUpFace(face);
                    }).ForEach(face =>
                    {
                        InvokeExportFormula(calcRule, interResult, new FaceMethodParam() { Face = face }, (param) =>
                        {
                            // Sums GetProject over all Faces, less GetBottomHorizontal of the same
                            // set, so every selected up face exports the same difference.
                            return Faces.Sum(GetProject) - GetBottomHorizontal(Faces);
                        }, calcOption);
                        interResult.RangeResult.Add(D11);
                        interResult.RangeResult.Add((double)(int)OUTC);
                    });
                    SelectFaceRange(calcRule, Faces, (face) =>
                    {
                        return Database.GetBottomHorizontalFace(face);
                    }).ForEach(face =>
                    {
                        InvokeExportFormula(calcRule, interResult, new FaceMethodParam() { Face = face }, (param) =>
                        {
                            // Bottom horizontal faces are exported with a zero value, so each
                            // still gets an export call and its range pair.
                            return 0;
                        }, calcOption);
                        interResult.RangeResult.Add(D11);
                        interResult.RangeResult.Add((double)(int)OUTC);
                    });
                    int pUp = 0;
                    int pBottom = 0;
                    // The counts cover every sub-item in InterResult at this point, including any
                    // present before this call, not only those just added.
                    interResult.SubItems.ForEach(subItem =>
                    {
                        if (subItem.Outc == OUTC_Type.UP)
                            pUp += 1;
                        if (subItem.Outc == OUTC_Type.BOTTOM)
                            pBottom += 1;
                    });
                    // Example: with D12 at 2 and one UP sub-item counted, 1 < 2 runs one more
                    // zero-value pass over the bottom horizontal faces; the counts are not
                    // refreshed afterwards.
                    if (pUp < D12)
                    {
                        SelectFaceRange(calcRule, Faces, (face) =>
                        {
                            return Database.GetBottomHorizontalFace(face);
                        }).ForEach(face =>
                        {
                            InvokeExportFormula(calcRule, interResult, new FaceMethodParam() { Face = face }, (param) =>
                            {
                                return 0;
                            }, calcOption);
                            interResult.RangeResult.Add(D11);
                            interResult.RangeResult.Add((double)(int)OUTC);
                        });
                    }
                }
                else
                {
                    SelectFaceRange(calcRule, Faces, (face) =>
                    {
                        return Database.GetUpFace(face);
                    }).ForEach(face =>
                    {
                        InvokeExportFormula(calcRule, interResult, new FaceMethodParam() { Face = face }, (param) =>
                        {
                            // In this branch the up faces export D7 instead of the computed area
                            // difference.
                            return D7;
                        }, calcOption);
                        interResult.RangeResult.Add(D11);
                        interResult.RangeResult.Add((double)(int)OUTC);
                    });
                    
                    int pUp = 0;
                    int pBottom = 0;
                    interResult.SubItems.ForEach(subItem =>
                    {
                        if (subItem.Outc == OUTC_Type.UP)
                            pUp += 1;
                        if (subItem.Outc == OUTC_Type.BOTTOM)
                            pBottom += 1;
                    });
                    // Both later checks use the counts taken once above, so faces re-exported by
                    // the first check do not change the outcome of the second.
                    if (pUp < D12)
                    {
                        SelectFaceRange(calcRule, Faces, (face) =>
                        {
                            return Database.GetUpFace(face);
                        }).ForEach(face =>
                        {
                            InvokeExportFormula(calcRule, interResult, new FaceMethodParam() { Face = face }, (param) =>
                            {
                                return D7;
                            }, calcOption);
                            interResult.RangeResult.Add(D11);
                            interResult.RangeResult.Add((double)(int)OUTC);
                        });
                    }
                    // This if has no braces but still guards the whole
                    // SelectFaceRange(...).ForEach(...) chain, since it is a single statement; a
                    // second statement added below would fall outside the condition.
                    if (pBottom >= D12)
                        SelectFaceRange(calcRule, Faces, (face) =>
                        {
                            return Database.GetUpFace(face);
                        }).ForEach(face =>
                        {
                            InvokeExportFormula(calcRule, interResult, new FaceMethodParam() { Face = face }, (param) =>
                            {
                                // The computed area difference is exported here only once the
                                // BOTTOM count has reached D12.
                                return Faces.Sum(GetProject) - GetBottomHorizontal(Faces);
                            }, calcOption);
                            interResult.RangeResult.Add(D11);
                            interResult.RangeResult.Add((double)(int)OUTC);
                        });
                    
                }
            }
            return true;
        }
        #endregion
    }
}
