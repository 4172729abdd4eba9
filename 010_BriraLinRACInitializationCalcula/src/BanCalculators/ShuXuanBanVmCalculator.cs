/*
 * For ComponentType.SHU_XUAN_SPC with key "VM", skips PropIDs 50 and 52 and returns CACULATE for
 * 51 and any other PropID. For PropID 53 it checks c.ComponentFrom["1"]["6"] against
 * PluginConstant.VM_KA_WIDTH. At or below that limit it returns CACULATE; above it, it writes a
 * rounded figure and returns ERROR.
 */
using System;




using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using BriraLin.RAC.Core.DB.Property;

using System.ComponentModel.Composition;

using BriraLin.Framework;

using BriraLin.RAC.Core.DB;

using BriraLin.RAC.Core.DB.Component.Types;



namespace BriraLin.RAC.InitializationCalculators.BanCalculators

{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.SHU_XUAN_SPC, "VM")]

    [PartCreationPolicy(CreationPolicy.NonShared)]

    public class ShuXuanBanVmCalculator : BaseCalculator, IInitializationCalculator

    {

        public InterResult Calculate(CalculatorOptions c)

        {

            ////板长

            if (c.Property.PropID == 50)

            {

                return InterResult.SKIP;

            }

            else if (c.Property.PropID == 51)

            {

                return InterResult.CACULATE;

            }

            //// 板厚

            else if (c.Property.PropID == 52)

            {

                return InterResult.SKIP;

            }

            //板宽

            else if (c.Property.PropID == 53)

            {
                double width = c.ComponentFrom["1"]["6"].DoubleValue;

                if (width <= PluginConstant.VM_KA_WIDTH)
                {
                    return InterResult.CACULATE;
                }
                else
                {
                    // Stores (2 * limit - value) / 2, i.e. limit - value/2, rounded to
                    // DECIMAL_PLACE digits. With a limit of 50 and a value of 60 this is (100 -
                    // 60) / 2 = 20; values above twice the limit give a negative result.
                    c.Property.Value = Math.Round((PluginConstant.VM_KA_WIDTH * 2 - width) / 2, PluginConstant.DECIMAL_PLACE).ToString();
                    return InterResult.ERROR;

                }

            }

            else 

            return InterResult.CACULATE;

        }

    }

}
