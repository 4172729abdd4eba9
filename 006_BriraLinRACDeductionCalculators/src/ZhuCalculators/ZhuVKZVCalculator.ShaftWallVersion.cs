/*
 * Picks the deduction components for a 竖井建筑墙 with key "VKZV" in two steps. First,
 * ZhuLib.QueryHorizioneOpeningInEndponit returns candidates from the calculator options. Then
 * IsCorrect keeps only candidates whose ComponentType is one of seven 穿越墙体 types. This is the only
 * 竖井建筑墙 calculator here that starts from that query instead of from SelectedComponents.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Utils;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), BriraLin.RAC.Core.DB.Component.Types.ComponentType.竖井建筑墙, "VKZV")]
    public class ZhuVKZVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // The candidate set comes from the geometric query, not from the user's selection.
            var comps = ZhuLib.QueryHorizioneOpeningInEndponit(i);
            // ToList evaluates the filter once, so callers get a fixed list that keeps the query's
            // order.
            return comps.Where(this.IsCorrect).ToList();
        }

        bool IsCorrect(ModelInstance i)
        {
            // ComponentType is compared as an int, so each enum value is cast. A type outside
            // these seven is dropped. For example, 穿越墙体管线 is rejected here but accepted by
            // ZhuVktzvCalculator.
            return i.ComponentType == (int)BriraLin.RAC.Core.DB.Component.Types.ComponentType.穿越墙体水管
                   || i.ComponentType == (int)BriraLin.RAC.Core.DB.Component.Types.ComponentType.穿越墙体气管
                   || i.ComponentType == (int)BriraLin.RAC.Core.DB.Component.Types.ComponentType.穿越墙体电线矩形
                   || i.ComponentType == (int)BriraLin.RAC.Core.DB.Component.Types.ComponentType.穿越墙体电线圆形
                   || i.ComponentType == (int)BriraLin.RAC.Core.DB.Component.Types.ComponentType.穿越墙体风管椭圆形
                   || i.ComponentType == (int)BriraLin.RAC.Core.DB.Component.Types.ComponentType.穿越墙体风管矩形
                   || i.ComponentType == (int)BriraLin.RAC.Core.DB.Component.Types.ComponentType.穿越墙体风管圆形;
        }
    }
}
