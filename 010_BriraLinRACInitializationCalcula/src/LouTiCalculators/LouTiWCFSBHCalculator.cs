/*
 * Sets the calculator's NoEnforceValueTypes, then writes the StairWidth extra parameter as Width.
 * It returns an empty result when that parameter is absent.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ValueTypes;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.InitializationCalculators.LouTiCalculators
{
    /// <summary>
    /// 楼梯图层WCFSBH部件计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.SLouti, "WCFSBH")]
    public class LouTiWcfsbhCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var ss = c.GetExtraParameter(ExtraParameterKeys.NoEnforceValueTypes);
            // A null NoEnforceValueTypes parameter falls back to the two landing types; otherwise
            // the value is cast to ValueTypeNum[]. It is set on c before the width check, so it
            // stays set even when the result is empty.
            c.NoEnforceValueTypes = ss == null ? new[] { ValueTypeNum.V3_STAIR_LANDING_RM, ValueTypeNum.V3_Stair_Landing_B } : (ValueTypeNum[])ss;

            c.RecordTimeUsage("LouTiWcfsbhCalculator1");
            c.RecordTimeUsage("LouTiWcfsbhCalculator2");

            var width = c.GetExtraParameter(ExtraParameterKeys.StairWidth);
            if (width == null)
                return c.EmptyResult;
            // No cached setter is installed here, so the write uses the setter that c already
            // carries.
            return c.SetPropertyValue("Width",(double)width);
        }
    }
}
