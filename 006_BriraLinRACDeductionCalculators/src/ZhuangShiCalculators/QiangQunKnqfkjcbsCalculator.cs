/*
 * Builds the deduction list for this wall-skirt calculator: the base class's components, plus
 * every component whose model code is "KNQFKCVE" in the room that holds each of them. The
 * deduction override is empty, so nothing is deducted here.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Concurrent;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    //钢龙骨防火面漆
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangQun, "KNQFKJCBS"),PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunKnqfkjcbsCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {


        //扣减
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }

        //获取需要扣减的构件
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            LinkedList<ModelInstance> _List = new LinkedList<ModelInstance>();

            _List.AddRange(base.GetDeductComponents(i));
            // Collects "KNQFKCVE" hits from every room; two base components in one room add that
            // room's hits twice.
            LinkedList<ModelInstance> GLG_XCs = new LinkedList<ModelInstance>();

            _List.ToList().ForEach(_zs =>
            {
                //当前装饰构件的空间
                var _girdins = ModelCalculateMethods.GetParentObj(_zs, ComponentType.Room);
                //此空间内的钢龙骨_小材
                var _GLG_XC = _girdins.Rel.Component.Where(_gr => _gr.Model_T.Code == "KNQFKCVE");
                GLG_XCs.AddRange(_GLG_XC);
            });

            // Union drops those repeats and any already in the base list, keeping base items
            // first.
            return _List.Union(GLG_XCs).ToList<ModelInstance>();

        }
    }
}
