/*
 * Computes a quantity for the CeBi model component keyed DKCBTJ by reading four rule parameters,
 * choosing one of three face measures and scaling it by a count. ApplyProjectParameterRuleItem
 * runs first. The selection value read from the fourth parameter then picks the branch, and the
 * face range value D17 from the first parameter is passed as both range arguments of every
 * FaceRangeRes call. Results reach the shared InterResult in one of two ways: through FaceRangeRes
 * and HorizontalFaceRangeRes, or directly through InvokeExportFormula followed by a pair of
 * RangeResult entries. Calculate returns true on every path, including when no branch matches.
 */
using System;
using System.Linq;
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
    /// <summary>
    /// MEF exports the class as an IParameterCalculator under the CeBiModel component type and the
    /// DKCBTJ key; NonShared gives every import a fresh instance rather than one shared object.
    /// </summary>
    [ComponentExport(typeof(IParameterCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.CeBiModel, @"DKCBTJ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CeBiDkcbtjCalculator:BaseParameterCalculator, IParameterCalculator
    {
        #region IParameterCalculator 成员

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Calculate(ProjectParameterRuleItem calcRule, InterResult interResult, CalculatorOptions calcOption)
        {
            ApplyProjectParameterRuleItem(calcRule);
            SelIndex D16 = Database.GetSelIndex(calcRule.Parameters[3].Value);
            double D17 = Database.GetFaceRangeFloat(calcRule.Parameters[0].Value, Faces);
            // The float parameter is truncated toward zero before GetCountMinValue sees it, so 2.9
            // becomes 2 and -0.5 becomes 0; the 1 is passed as the first argument.
            int D18 = Database.GetCountMinValue(1, (int)Database.GetFloat(calcRule.Parameters[1].Value));
            // Only branch B reads D19; it is derived from 0, D17 and the third parameter.
            double D19 = Database.GetRangeValue(0, D17, Database.GetFloat(calcRule.Parameters[2].Value));
            switch (D16)
            {
                case SelIndex.未定义:
                    break;
                case SelIndex.A:
                    {
                        // When both 2 and 4 are present, the perimeter measure is used; 4 alone
                        // takes the projected area of the down faces; any other content of
                        // SelDSBW, including an empty one, falls to the negative height measure.
                        if (SelDSBW.Contains(2) && SelDSBW.Contains(4))
                        {
                            FaceRangeRes(calcRule, Faces, D17, D17, (face) =>
                            {
                                return Database.PerimeterExclude(face) * D18;
                            });
                        }
                        else
                        {
                            if (SelDSBW.Contains(4))
                            {
                                SelectFaceRange(calcRule, Faces, (face) =>
                                {
                                    return Database.GetDownFace(face);
                                }).ForEach(face =>
                                {
                                    InvokeExportFormula(calcRule, interResult, new FaceMethodParam() { Face = face }, (param) =>
                                    {
                                        double value = (param as FaceMethodParam).Face.GetProjectedArea(new ZDirection());
                                        return value * D18;
                                    }, calcOption);
                                    // Two zeros follow each export, so each exported face adds
                                    // exactly two RangeResult entries.
                                    interResult.RangeResult.Add(0);
                                    interResult.RangeResult.Add(0);
                                });
                            }
                            else
                            {
                                FaceRangeRes(calcRule, Faces, D17, D17, (face) =>
                                {
                                    return Database.GetNegativeHeightHAreaExclude(face, D17) * D18;
                                });
                            }
                        }
                        break;
                    }
                case SelIndex.B:
                    {
                        HorizontalFaceRangeRes(calcRule, Faces, D19, D17, D17, SubTypeFace.Up, SelDSBW, (face) =>
                        {
                            return Database.GetHFaceHArea(face, D17) * D18;
                        });
                        break;
                    }
                case SelIndex.C:
                    {
                        FaceRangeRes(calcRule, Faces, D17, D17, (face) =>
                        {
                            return Database.GetProjectedPerimeter(face) * D18;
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
