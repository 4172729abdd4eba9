/*
 * Exported through MEF as a NonShared deduction calculator, it loads the instances
 * CorrectUtility.GetFenzhiInstances returns for CorrectionTarget.NeiQiang and ComponentType.外墙.
 * For those on which CorrectUtility.IsExsitWaiHouZhuangShi returns true, it calls the inherited
 * per-instance overload under InterType.WaiHouZhuangShi rather than NeiHouZhuangShi.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.Geometry;


namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator),ComponentType.柱,"NVKZLV")]
    public class QiangNvkzlvCalculator:BaseQiangCalculator,IDeductionCalculator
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
            // The filter keeps the instances that the NeiHouZhuangShi plaster calculators exclude.
            // Each kept instance gets one deduction of 外侧抹灰 with M20水泥砂浆 into o.
            foreach (var qiang in qiangs.Where(CorrectUtility.IsExsitWaiHouZhuangShi))
            {
                DedcutCompoent(qiang, InterType.WaiHouZhuangShi,TypeInName.外侧抹灰, TypeInName.M20水泥砂浆, o);
            }
        }
    }
}
