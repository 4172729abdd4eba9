/*
 * Fills the YXFQZJF target parameter for 铆筑面剖面 components from the FmWindow entries of the
 * intermediate result. A formula part is summed over those entries with GetValue, converted to
 * length, and written only if it reaches 0.06.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

using BriraLin.RvtWrapper.Interface;
using BriraLin.RAC.ParameterCalculators;

namespace BriraLin.RAC.ParameterCalculators.ZhuCalculators
{
    [ComponentExport(typeof(IParameterCalculator), ComponentType.铆筑面剖面, "YXFQZJF")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class JalleRaYxfqzjfCalculator : BaseZhuCalculator, IParameterCalculator
    {
        public bool Calculate(ProjectParameterRuleItem f, InterResult i, CalculatorOptions o)
        {
            // The parsed index is attached to every result this method returns.
            SelIndex index = NumParse(f);

            // With no FmWindow entries there is nothing to sum, so the target gets an empty value
            // after logging.
            if (!i.FmWindow.Any())
            {
                Extend.Log().Info(i.UniqueId, "洞口构件" + f.FormulaParam.TrimBlank() + "没有粉刷数据", i.FamilyName, i.Category);
                return ToExamPorpety(i.UniqueId, f.TargetParam, "", new SelIndex[] { index });
            }

            // Each branch of the loop body returns, so the result comes from the first '-'
            // separated part of the trimmed formula.
            foreach (var item in f.FormulaParam.TrimBlank().Split(new char[] { '-' }))
            {
                var value = 0d;
                i.FmWindow.ForEach(c => value += GetValue(i, c, item));

                value =GlobleConstants.GetDouble(value, UnitType.UT_Length);
                // Both sides are rounded to two places: 0.054 becomes 0.05 and is rejected, while
                // 0.061 becomes 0.06 and is written.
                if (Math.Round(value, 2) < Math.Round(0.06, 2))
                {
                    Extend.Log().Info(i.UniqueId, "阴角防潮层-最小" + value, i.FamilyName, i.Category);
                    return ToExamPorpety(i.UniqueId, f.TargetParam, "", new SelIndex[] { index },CanHasValue(f));
                }
                else
                {
                    return ToExamPorpety(i.UniqueId, f.TargetParam, GlobleConstants.SB(value, UnitType.UT_Length), new SelIndex[] { index }, CanHasValue(f));
                }
            }
            return ToExamPorpety(i.UniqueId, f.TargetParam, GlobleConstants.PARAMETERERROR + f.FormulaParam.TrimBlank(), new SelIndex[] { index });
        }
    }
}
