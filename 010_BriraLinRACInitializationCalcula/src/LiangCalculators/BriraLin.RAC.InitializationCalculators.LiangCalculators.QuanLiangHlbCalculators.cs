/*
 * Registers a calculator for component type 50017 under the key "HLB", and the NonShared policy
 * gives a new instance per request. Calculate reads the component attribute's index: 0 takes
 * GetLiangHlb and 1 takes GetLiangXj. A null instance or any other index returns the InterResult
 * without setting Value.
 */
namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;

    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), (BriraLin.RAC.Core.DB.Component.Types.ComponentType)50017, "HLB")]
    public class QuanLiangHlbCalculators : LiangCommonCalculator, IInitializationCalculator
    {
        public Core.DB.Property.InterResult Calculate(Core.Calculate.PropertyAdapter.CalculatorOptions o)
        {
            var res = new Core.DB.Property.InterResult();
            var c = o.Instance;
            if (c != null)
            {
                if (o.ComponentAttribute.GetIndexOfLiang() == 0)
                {
                    res.Value = this.GetLiangHlb(c);
                }
                else if (o.ComponentAttribute.GetIndexOfLiang() == 1)
                {
                    res.Value = this.GetLiangXj(c);
                }               
            }

            return res;
        }
    }
}
