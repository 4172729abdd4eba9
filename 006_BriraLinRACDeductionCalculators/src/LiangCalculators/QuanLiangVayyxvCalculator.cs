/*
 * Registers the "VAYYXV" QuanLiang calculator. It takes every instance in the container's Current
 * list as a deduction candidate. When deducting, it hands the current result property, the related
 * results and that result's own instance to the inherited Deduct method.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.DB.Component.Options;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QuanLiang, "VAYYXV")]
    public class QuanLiangVayyxvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {

        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return i.Container.Current;


        }

        /// <summary>
        /// 进行扣减，并生成工程量
        /// </summary>
        /// <param name="i">计算配置项</param>
        /// <param name="o">中间计算结果</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var prop = o.Option.Prop;
            var deductIns = o.RelatedResults;
            // wallIns is read from the same result as prop.Result, so Deduct receives the result
            // together with the instance it belongs to.
            var wallIns = o.Option.Prop.Result.Instance;

            // 进行扣减
            Deduct(prop.Result, deductIns, wallIns);



        }
    }
}
