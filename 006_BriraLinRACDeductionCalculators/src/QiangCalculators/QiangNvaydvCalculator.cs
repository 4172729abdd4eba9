/*
 * Exported through MEF as a NonShared deduction calculator, it reads the same source set as
 * GetFenzhiInstances gives for CorrectionTarget.NeiQiang and ComponentType.外墙, but acts only on
 * instances for which CorrectUtility.IsExsitWaiHouZhuangShi returns false. Each of them gets one
 * inherited DedcutCompoent call under InterType.NeiHouZhuangShi, using 内侧抹灰 with M20水泥砂浆.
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
    [ComponentExport(typeof(IDeductionCalculator),ComponentType.柱,"NVAYDV")]
    public class QiangNvaydvCalculator:BaseQiangCalculator,IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return   CorrectUtility.GetFenzhiInstances(CorrectionTarget.NeiQiang, ComponentType.外墙, i);
        }
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var qiangs = GetDeductComponents(i);
            // A null or empty source list ends the call before anything is written to o.
            if (qiangs.IsNullOrEmpty())
                return;
            foreach (var qiang in qiangs.Where(HasNoWaiHouZhuangShi))
            {
                DedcutCompoent(qiang, InterType.NeiHouZhuangShi,TypeInName.内侧抹灰, TypeInName.M20水泥砂浆, o);
            }
        }
        /// <summary>
        /// Negates the shared predicate so it can go to Where as a method group. It selects exactly
        /// the instances that calculators filtering on IsExsitWaiHouZhuangShi directly skip.
        /// </summary>
        private bool HasNoWaiHouZhuangShi(ModelInstance i)
        {
            return !CorrectUtility.IsExsitWaiHouZhuangShi(i);
        }
    }
}
