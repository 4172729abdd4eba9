/*
 * Gathers the concrete components from the options that pass
 * IsConstructionTechnology_Caotongpinban into cMeiFeng. That list builds the CalculateVariable and
 * goes to an EachQuantityDeducter as its third argument, with null as its second. The deducter
 * then calculates each component and sets its debug information.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Zckzmtjh, "ZCKZMTJH")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuanMoDeductorZckzmtjh :BaseDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        /// <summary>
        /// Null option returns null; otherwise the new list is returned with nothing added to it.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions option)
        {
            if (option == null) return null;

			var deductionBusiComponents = new List<ModelInstance>();

            var allModelInstances = option.AllModelComponents;
			// IsConcrete filters first; ToList gives the loop a fixed list.
			allModelInstances = allModelInstances.Where(i => IsConcrete(i)).ToList();


			List<ModelInstance> cMeiFeng = new List<ModelInstance>();

			foreach( var c in allModelInstances )
			{
				// If no component passes, the deducter receives an empty list.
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
			// Follows CalculateEachComponent on the same deducter.
			deducter.SetDebugInfomation();


            return deductionBusiComponents;


        }

        #endregion
    }
}
