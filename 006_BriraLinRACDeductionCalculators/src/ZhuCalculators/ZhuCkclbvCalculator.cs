/*
 * Handles CKCLBV deductions for ZhuRebars in three gates: the "石混" system marker or
 * NeedToSpecialDeclare first, then NeedBase, and finally the name prefix picks HandleZhu or base
 * HandleZhuCal.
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
    [ComponentExport(typeof (IDeductionCalculator), ComponentType.ZhuRebars, "CKCLBV")]
    public class ZhuCkclbvCalculator : BaseZhuDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            string pInfo;
            // The || short-circuits, so when System contains the marker, neither
            // NeedToSpecialDeclare nor RequireEntityWithChildType is called.
            if (
                i.ComponentEntity.Params.System.Contains("石混") || (base.NeedToSpecialDeclare(CalculatorAssist.ZhuHun.RequireEntityWithChildType(i.ComponentEntity, ZhuHunCons.Child), o, out pInfo, "平面Angle1或Angle2未设置")))
            {
                o.Info = "墙体不是砖混或墙体有Angle1或Angle2";
                o.Flag = ResultFlag.NeedToDeclare;
                o.Output = o.TypeRawValue;
                o.RawValue = o.TypeRawValue;
                return;
            }
            // NeedBase is checked only after the declare test fails, so a component meeting both
            // conditions never reaches NeedBase.
            if (!NeedBase(i.ComponentEntity, o, out pInfo, "非构造柱"))
            {
                return;
            }

            // Length > 1 keeps Substring(0, 2) in range, so a one-character name goes straight to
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
