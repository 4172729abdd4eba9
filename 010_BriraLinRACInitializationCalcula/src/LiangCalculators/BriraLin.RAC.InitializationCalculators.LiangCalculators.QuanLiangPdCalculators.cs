/*
 * Registers a calculator for component type 50017 under the key "PD", with a new instance per
 * request under the NonShared policy. Calculate maps the component attribute's index to one value:
 * 0 gives the element height from GetLiangPd, 1 gives GetLiangBd and 2 gives GetLiangXldg. A null
 * instance or any other index leaves Value unset in the returned InterResult.
 */
namespace BriraLin.RAC.InitializationCalculators.LiangCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Geometry;
    using BriraLin.RvtWrapper.Core.DB;

    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), (BriraLin.RAC.Core.DB.Component.Types.ComponentType)50017, "PD")]
    public class QuanLiangPdCalculators : LiangCommonCalculator, IInitializationCalculator
    {
        public Core.DB.Property.InterResult Calculate(CalculatorOptions o)
        {
            var res = new Core.DB.Property.InterResult();
            var c = o.Instance;
            if (c != null)
            {
                if (o.ComponentAttribute.GetIndexOfLiang() == 0)
                {
                    res.Value = this.GetLiangPd(c);
                }
                else if (o.ComponentAttribute.GetIndexOfLiang() == 1)
                {
                    res.Value = this.GetLiangBd(c);
                }
                else if (o.ComponentAttribute.GetIndexOfLiang() == 2)
                {
                    res.Value = this.GetLiangXldg(c);
                }
            }

            return res;
        }
    }
}
