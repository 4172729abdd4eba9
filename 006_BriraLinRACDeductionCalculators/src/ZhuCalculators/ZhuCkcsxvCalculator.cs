/*
 * Handles CKCSXV deductions for ZhuRebars. A component whose system contains "石混", or for which
 * NeedToSpecialDeclare returns true, passes through flagged NeedToDeclare. Otherwise its name
 * prefix picks HandleZhu or base HandleZhuCal, and unlike CKCLBV and CKTGLV there is no NeedBase
 * gate.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZhuRebars, "CKCSXV")]
    public class ZhuCkcsxvCalculator : BaseZhuDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            string info;
            if (
                i.ComponentEntity.Params.System.Contains("石混") || (base.NeedToSpecialDeclare(CalculatorAssist.ZhuHun.RequireEntityWithChildType(i.ComponentEntity, ZhuHunCons.Child), o, out info, "平面Angle1或Angle2未设置")))
            {
                o.Info = "墙体不是砖混或墙体有Angle1或Angle2";
                o.Flag = ResultFlag.NeedToDeclare;
                // Output and RawValue both receive TypeRawValue, so the type value passes through
                // unchanged.
                o.Output = o.TypeRawValue;
                o.RawValue = o.TypeRawValue;
                return;
            }

            // Length > 1 keeps Substring(0, 2) from throwing; a one-character name skips to
            // HandleZhuCal.
            if ((i.ComponentEntity.Name.Length > 1) && (i.ComponentEntity.Name.Substring(0, 2) == "拉结"))
            {
                HandleZhu(i, o);
            }
            else
            {
                base.HandleZhuCal(i, o);
            }
        }
    }
}
