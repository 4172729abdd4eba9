/*
 * Computes the CeBi ZTCJDTJ value from GetProject of each face, along one of three paths.
 * SelHandle records it against the first rule parameter. When ZTCJMJZQD is false, it is exported
 * for each selected bottom horizontal face with a pair of zeros in RangeResult. When ZTCJMJZQD is
 * true, it is recorded against ZTCJMJ. The second argument of both FaceRangeRes calls is 0, and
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
    [ComponentExport(typeof(IParameterCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.CeBiModel, @"ZTCJDTJ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CeBiZtcjdtjCalculator : ZhuangShiParameterCalculator, IParameterCalculator
    {
        #region IParameterCalculator 成员

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Calculate(ProjectParameterRuleItem calcRule, InterResult interResult, CalculatorOptions calcOption)
        {
            ApplyProjectParameterRuleItem(calcRule);
            if (SelHandle)
            {
                FaceRangeRes(calcRule, Faces, calcRule.Parameters[0], 0, (face) =>
                {
                    return GetProject(face);
                });
            }
            else
            {
                if (ZTCJMJZQD == false)
                {
                    SelectFaceRange(calcRule, Faces, (face) =>
                    {
                        return Database.GetBottomHorizontalFace(face);
                    }).ForEach(face =>
                    {
                        InvokeExportFormula(calcRule, interResult, new FaceMethodParam() { Face = face }, (param) =>
                        {
                            // The face carried in param is measured, so each selected bottom
                            // horizontal face exports its own GetProject value rather than a total
                            // over Faces.
                            return GetProject((param as FaceMethodParam).Face);
                        }, calcOption);
                        // Two zeros follow each export, so RangeResult gains exactly one pair per
                        // face.
                        interResult.RangeResult.Add(0);
                        interResult.RangeResult.Add(0);
                    });
                }
                else
                {
                    FaceRangeRes(calcRule, Faces, ZTCJMJ, 0, (face) =>
                    {
                        return GetProject(face);
                    });
                }
                
            }
            return true;
        }
        #endregion
    }
}
