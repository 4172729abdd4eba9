/*
 * Keeps the concrete components from the options that pass IsConstructionTechnology_Caotongpinban,
 * gathering them in cMeiFeng. That list builds the CalculateVariable and is passed to an
 * EachQuantityDeducter as its third argument, with null as its second. The deducter then runs
 * CalculateEachComponent and SetDebugInfomation in turn.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Enums;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Tools;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// 专门扣减器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Zckzmdjh, "ZCKZMDJH")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuanMoDeductorZckzmdjh :BaseDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        /// <summary>
        /// Returns null when option is null; otherwise it returns a new list that is left empty.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions option)
        {
            if (option == null) return null;

			var deductionBusiComponents = new List<ModelInstance>();

            var allModelInstances = option.AllModelComponents;
			allModelInstances = allModelInstances.Where(i => IsConcrete(i)).ToList();


			List<ModelInstance> cMeiFeng = new List<ModelInstance>();

			foreach( var c in allModelInstances )
			{
				// Only components passing this check enter cMeiFeng; if none do, the later steps
				// run on an empty list.
				if ( IsConstructionTechnology_Caotongpinban(c) )
					cMeiFeng.Add(c);

			}


			CalculateVariable cv = new CalculateVariable(option, cMeiFeng);

			/*
			 * 6.梅花柱体混凝土交接面：
			 * 梅花缺口、表面钢丝网、斜筋钢丝网不扣除
			 * */
			EachQuantityDeducter deducter = new EachQuantityDeducter(cv, null, cMeiFeng);
			deducter.CalculateEachComponent();
			// Runs after CalculateEachComponent on the same deducter.
			deducter.SetDebugInfomation();


            return deductionBusiComponents;


        }

        #endregion
    }
}
