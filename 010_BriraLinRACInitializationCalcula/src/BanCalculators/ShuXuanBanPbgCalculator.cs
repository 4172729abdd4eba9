/*
 * For ComponentType.SHU_XUAN_SPC with key "PBG", skips PropIDs 50 and 52 and returns CACULATE for
 * 51. PropID 53 becomes a yes/no answer from two entries of c.ComponentFrom, and no property value
 * is written. TRUE needs entry "18" to equal the first literal and entry "19" to equal the second;
 * any other combination with both entries present gives FALSE.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using BriraLin.RAC.Core.DB.Property;

using System.ComponentModel.Composition;

using BriraLin.Framework;

using BriraLin.RAC.Core.DB;

using BriraLin.RAC.Core.DB.Component.Types;



namespace BriraLin.RAC.InitializationCalculators.BanCalculators

{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.SHU_XUAN_SPC, "PBG")]

    [PartCreationPolicy(CreationPolicy.NonShared)]

    public class ShuXuanBanPbgCalculator : BaseCalculator, IInitializationCalculator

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

            ////板厚

            else if (c.Property.PropID == 52)

            {

                return InterResult.SKIP;

            }

            else if (c.Property.PropID == 53)

            {

                // Both entries must exist. If either "18" or "19" is null the result is CACULATE,
                // so a missing "19" never produces FALSE.
                if (c.ComponentFrom["18"] != null && c.ComponentFrom["19"] != null)

                {

                    if (c.ComponentFrom["18"].Value == "切头切尾(二烫口)")

                    {

                        if(c.ComponentFrom["19"].Value == "翼板")

                        {

                            return InterResult.TRUE;

                        }

                        else

                        {

                            return InterResult.FALSE;

                        }

                    }

                    else

                    {

                        return InterResult.FALSE;

                    }

                }

                else

                    return InterResult.CACULATE;

            }

            else

            return InterResult.CACULATE;

        }

    }

}
