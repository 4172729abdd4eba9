/*
 * Exported as the ZHU calculator for "HM", with a new instance for each import. Calculate appends
 * HUI_MIAN and a HUI_MIAN_ACTION lookup to one MultipleResult, passing false to each AppendResult
 * call, and returns it; the branches differ only in which component code keys HUI_MIAN_ACTION.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.ZHU, "HM")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuHmCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions o)
        {
            ModelInstance rootInst = DomainUtil.FindRoot(o.ComponentInstance.GetDomain(), o.ComponentInstance);
            MultipleResult res = new MultipleResult();
            // When the root of the domain is a BAN, the action is looked up under the ZHU
            // instance's own component code; otherwise it is looked up under the root component's
            // code.
            if (rootInst.GetComponentType() == ComponentType.BAN)
            {
                res.AppendResult(this.GetNullableValue(o, MagicResourceCodePart.HUI_MIAN), false);
                res.AppendResult(this.GetNullableValue(o, 
                    o.ComponentInstance.GetComponent().Code, 
                    MagicResourceCodePart.HUI_MIAN_ACTION),false);
                return res;
            }
            else
            {
                res.AppendResult(this.GetNullableValue(o, MagicResourceCodePart.HUI_MIAN), false);
                res.AppendResult(this.GetNullableValue(o,
                rootInst.GetComponent().Code,
                MagicResourceCodePart.HUI_MIAN_ACTION),false);
                return res;
            }
        }
    }
}
