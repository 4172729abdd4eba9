/*
 * Chooses how to initialize a YaoXian component keyed "Lzx" from the desk product's "type3" code.
 * Each known code goes to a matching inherited setter. Any other value falls back to the same
 * head-property result that the "L" calculator builds.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    /// <summary>
    /// 遥现设备横竖柱高计算程序
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.YaoXian, "Lzx")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorLzx : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            {
                Entity parameterDeskType = c.DeskProduct.GetProperty("type3");
                // The switch uses exact string matches. "1" and "2" share SetCnwProperty, and "3"
                // and "4" share SetLyProperty.
                switch (parameterDeskType.StringValue)
                {
                    case "0"://单为
                        return SetDeskProperty(c);
                    case "1"://单机
                    case "2"://双机
                        return SetCnwProperty(c);
                    case "3"://VP
                    case "4"://横联
                        return SetLyProperty(c);

                }
                // This runs for any code outside "0" to "4", such as "5". It also runs for a null
                // StringValue, which matches no case in a C# string switch.
                Entity headProp = FunctionSetHeadProperty(c);
                return new InterResult(PropertyAPINameCollection.PropdGaoDu, headProp, new[] { "Prop_dGaoDu", "Prop_strTypeCode" });
            }
        }
    }
}
