/*
 * Provides the floor deduction calculator registered under "OMKQV", with a new instance per
 * import. It overrides only the choice of deduct components: it keeps just the first entry of the
 * options' hole list. All other deduction behaviour comes from the inherited decoration base.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;


namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 地面门安装凹洞装饰扣减
    /// </summary>
    [ComponentExport( typeof( IDeductionCalculator ), ComponentType.FLOOR, "OMKQV" )]
    [PartCreationPolicy( CreationPolicy.NonShared )]
    public class DiMianOmkqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions ip_options)
        {
            // When Holes is empty, FirstOrDefault returns the default value, so the list still
            // holds one entry rather than none.
            return new List<ModelInstance>() { ip_options.Holes.FirstOrDefault() };
        }
    }
}
