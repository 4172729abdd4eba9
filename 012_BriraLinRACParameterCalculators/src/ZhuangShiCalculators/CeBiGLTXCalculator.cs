/*
 * Computes CeBi GLTX pipe surface values, picked by the selection value in the first rule
 * parameter. Selection A exports the pipe down surface for each selected down face, then the pipe
 * up surface for each selected up face. Selection B exports the pipe surrounding surface for each
 * selected down face. Every export is followed by a RangeResult pair of D12 and OUTC, so
 * InterResult receives one export plus two range entries per face, in face order. Undefined or
 * other selections add nothing, and Calculate returns true on every path.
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
    [ComponentExport(typeof(IParameterCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.CeBiModel, @"GLTX")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CeBiGltxCalculator : BaseParameterCalculator, IParameterCalculator
    {
        #region IParameterCalculator 成员

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Calculate(ProjectParameterRuleItem calcRule, InterResult interResult, CalculatorOptions calcOption)
        {
            ApplyProjectParameterRuleItem(calcRule);
            SelIndex D13 = Database.GetSelIndex(calcRule.Parameters[0].Value);            
            switch (D13)
            {
                case SelIndex.未定义:
                    break;
                case SelIndex.A:
                    {
                        SelectFaceRange(calcRule, Faces, (face) =>
                        {
                            return Database.GetDownFace(face);
                        }).ForEach(face =>
                        {
                            InvokeExportFormula(calcRule, interResult, new FaceMethodParam() { Face = face }, (param) =>
                            {
                                // The value is computed from the whole Faces collection rather
                                // than from the face in param, so every down face selected here
                                // exports the same figure.
                                return Database.GetPipeDownSurface(Faces);
                            }, calcOption);
                            interResult.RangeResult.Add(D12);
                            // OUTC is cast through int to double so its integer value can be
                            // stored in RangeResult beside D12.
                            interResult.RangeResult.Add((double)(int)OUTC);
                        });
                        // Down faces are exported before up faces, so entries for a selection A
                        // calculation appear in that order in InterResult.
                        SelectFaceRange(calcRule, Faces, (face) =>
                        {
                            return Database.GetUpFace(face);
                        }).ForEach(face =>
                        {
                            InvokeExportFormula(calcRule, interResult, new FaceMethodParam() { Face = face }, (param) =>
                            {
                                return Database.GetPipeUpSurface(Faces);
                            }, calcOption);
                            interResult.RangeResult.Add(D12);
                            interResult.RangeResult.Add((double)(int)OUTC);
                        });
                        break;
                    }
                case SelIndex.B:
                    {
                        SelectFaceRange(calcRule, Faces, (face) =>
                        {
                            return Database.GetDownFace(face);
                        }).ForEach(face =>
                        {
                            InvokeExportFormula(calcRule, interResult, new FaceMethodParam() { Face = face }, (param) =>
                            {
                                // As above, the surrounding surface is taken over all Faces, so
                                // each selected down face exports the same total.
                                return Database.GetPipeSuroundingSurface(Faces);
                            }, calcOption);
                            interResult.RangeResult.Add(D12);
                            interResult.RangeResult.Add((double)(int)OUTC);
                        });
                        break;
                    }
                default:
                    break;
            }
            return true;
        }
        #endregion
    }
}
