/*
 * Supplies the instances to deduct for key MMKZHV. The type geometry of options.DeductInstance is
 * asked for the instances tied to options.Layer. All remaining deduction behaviour is inherited
 * from BaseZhuangShiDeductionCalculator.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RF, "MMKZHV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TianPengMmkzhvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        //获取扣减实体的构件实例
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions options)
        {
            // Left null when the geometry is any other type than ZhuangshiComponentGeometry, since
            // the as-cast gives null rather than an exception. A null DeductInstance or
            // TypeInstance makes the access below throw NullReferenceException.
            IList<ModelInstance> components = null;

            ZhuangshiComponentGeometry zhuangShiGeometry = options.DeductInstance.TypeInstance.Geometry as
                ZhuangshiComponentGeometry;
            if (zhuangShiGeometry != null)
            {
                components = zhuangShiGeometry.GetRelevantInstances(options.Layer);
            }

            return components;
        }
    }
}
