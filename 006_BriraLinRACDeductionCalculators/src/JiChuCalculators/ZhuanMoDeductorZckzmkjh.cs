/*
 * Filters the options' components to concrete ones and keeps those passing
 * IsConstructionTechnology_JiaoCuo in cJiaoCuoMianQuKou. The list is handed both to a
 * CalculateVariable and to an EachQuantityDeducter as its third argument, with null as its second.
 * The deducter calculates each component and then sets debug information.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Zckzmkjh, "ZCKZMKJH")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuanMoDeductorZckzmkjh :BaseDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        /// <summary>
        /// A null option yields null; any other yields a new list this method does not fill.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions option)
        {
            if (option == null) return null;

			var deductionBusiComponents = new List<ModelInstance>();

            var allModelInstances = option.AllModelComponents;
			allModelInstances = allModelInstances.Where(i => IsConcrete(i)).ToList();


			List<ModelInstance> cJiaoCuoMianQuKou = new List<ModelInstance>();

			foreach( var c in allModelInstances )
			{
				// Selection here rests on IsConstructionTechnology_JiaoCuo. An empty selection
				// still passes through the deducter.
				if ( IsConstructionTechnology_JiaoCuo(c) )
					cJiaoCuoMianQuKou.Add(c);

			}


			CalculateVariable cv = new CalculateVariable(option, cJiaoCuoMianQuKou);

			/*
			 * 5.交错面缺口绝对出墙面部分：
			 * 割除：角码环或打销件等形成的交错面缺口 
			 * 
			 * */
			EachQuantityDeducter deducter = new EachQuantityDeducter(cv, null, cJiaoCuoMianQuKou);
			deducter.CalculateEachComponent();
			// Called after the per-component calculation on the same deducter.
			deducter.SetDebugInfomation();


            return deductionBusiComponents;


        }

        #endregion
    }
}
