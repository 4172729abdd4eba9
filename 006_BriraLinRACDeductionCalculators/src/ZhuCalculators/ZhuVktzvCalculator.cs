/*
 * Chooses the deduction components for a 竖井建筑墙 with key "VKTZV" by filtering the options' selected
 * components to seven 穿越墙体 types. Its list differs from ZhuVKZVCalculator's in two ways: it admits
 * 穿越墙体管线 and omits 穿越墙体电线矩形. It also draws on the selection rather than on ZhuLib's query.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.竖井建筑墙, "VKTZV")]
    public class ZhuVktzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // For example, a selected 穿越墙体电线矩形 component is dropped here, while a selected 穿越墙体管线
            // passes. Each match is copied into a new list in selection order.
            return i.SelectedComponents.Where(w => (int)w.ComponentType == (int)BriraLin.RAC.Core.DB.Component.Types.ComponentType.穿越墙体水管
                   || (int)w.ComponentType == (int)BriraLin.RAC.Core.DB.Component.Types.ComponentType.穿越墙体气管
                   || (int)w.ComponentType == (int)BriraLin.RAC.Core.DB.Component.Types.ComponentType.穿越墙体管线
                   || (int)w.ComponentType == (int)BriraLin.RAC.Core.DB.Component.Types.ComponentType.穿越墙体电线圆形
                   || (int)w.ComponentType == (int)BriraLin.RAC.Core.DB.Component.Types.ComponentType.穿越墙体风管椭圆形
                   || (int)w.ComponentType == (int)BriraLin.RAC.Core.DB.Component.Types.ComponentType.穿越墙体风管矩形
                   || (int)w.ComponentType == (int)BriraLin.RAC.Core.DB.Component.Types.ComponentType.穿越墙体风管圆形).ToList();
        }
    }
}
