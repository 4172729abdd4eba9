/*
 * A MEF-exported deduction calculator, created anew per import because of NonShared, loads
 * instances from CorrectUtility.GetFenzhiInstances with CorrectionTarget.NeiQiang and
 * ComponentType.外墙. It then deducts 内侧抹灰 with M20水泥砂浆 under InterType.NeiHouZhuangShi for every
 * instance on which CorrectUtility.IsExsitWaiHouZhuangShi returns false.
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
    [ComponentExport(typeof(IDeductionCalculator),ComponentType.柱,"NVAYXV")]
    public class QiangNvayxvCalculator:BaseQiangCalculator,IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return CorrectUtility.GetFenzhiInstances(CorrectionTarget.NeiQiang, ComponentType.外墙, i);
        }
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var qiangs = GetDeductComponents(i);
            // If the source list is null or empty, nothing is deducted and o stays untouched.
            if (qiangs.IsNullOrEmpty())
                return ;
            foreach (var qiang in qiangs.Where(HasNoWaiHouZhuangShi))
            {
                DedcutCompoent(qiang, InterType.NeiHouZhuangShi,TypeInName.内侧抹灰, TypeInName.M20水泥砂浆, o);
            }
        }
        /// <summary>
        /// Wraps the shared check in its negation, so the Where filter keeps only instances the
        /// check rejects.
        /// </summary>
        private bool HasNoWaiHouZhuangShi(ModelInstance i)
        {
            return !CorrectUtility.IsExsitWaiHouZhuangShi(i);
        }
    }
}
