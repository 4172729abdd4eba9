/*
 * Answers each property of a ComponentType.SHU_XUAN_SPC component with key "HQB" without reading
 * or writing any value. PropIDs 50 and 52 return SKIP, while 51, 53 and every other PropID return
 * CACULATE.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using BriraLin.RAC.Core.DB.Property;

using System.ComponentModel.Composition;

using BriraLin.Framework;

using BriraLin.RAC.Core.DB;

using BriraLin.RAC.Core.DB.Component.Types;



namespace BriraLin.RAC.InitializationCalculators.BanCalculators

{
    [PartCreationPolicy(CreationPolicy.NonShared)]

    [ComponentExport(typeof(IInitializationCalculator), ComponentType.SHU_XUAN_SPC, "HQB")]

    public class ShuXuanBanHqbCalculator : BaseCalculator, IInitializationCalculator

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

                // PropIDs 51 and 53 take no inputs here and always return CACULATE.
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

                return InterResult.CACULATE;

            }

            else 

            return InterResult.CACULATE;

        }

    }

}
