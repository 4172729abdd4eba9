/*
 * Exported through MEF as a deduction calculator (NonShared gives each import a fresh instance),
 * it takes the instances CorrectUtility.GetFenzhiInstances returns for CorrectionTarget.NeiQiang
 * and ComponentType.外墙, keeps those for which CorrectUtility.IsExsitWaiHouZhuangShi returns true,
 * and passes each to the inherited per-instance DedcutCompoent overload under
 * InterType.NeiHouZhuangShi.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator),ComponentType.柱,"NVATYXV")]
    public class QiangNvatyxvCalculator:BaseQiangCalculator,IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return CorrectUtility.GetFenzhiInstances(CorrectionTarget.NeiQiang, ComponentType.外墙, i);
        }
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var qiangs = GetDeductComponents(i);
            if (qiangs.IsNullOrEmpty())
                return;
            // Each kept instance gets two inherited calls writing into the same result o: first
            // 内侧腻子 paired with 耐水腻子, then 内侧涂料 paired with the second coating TypeInName.
            foreach (var qiang in qiangs.Where(CorrectUtility.IsExsitWaiHouZhuangShi))
            {
                DedcutCompoent(qiang, InterType.NeiHouZhuangShi, TypeInName.内侧腻子, TypeInName.耐水腻子, o);
                DedcutCompoent(qiang, InterType.NeiHouZhuangShi, TypeInName.内侧涂料, TypeInName.PPG水晶白防水涂料, o);
            }
        }
    }
}
