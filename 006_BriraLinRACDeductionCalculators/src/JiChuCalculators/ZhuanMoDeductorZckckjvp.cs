/*
 * Narrows the options' components to concrete ones that pass
 * IsConstructionTechnology_Caotongpinban and collects them in cDaoKong. That list builds the
 * CalculateVariable and is also passed as the deducter's third argument, with null as its second.
 * The EachQuantityDeducter then calculates each component and records debug information.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Zckckjvp, "ZCKCKJVP")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuanMoDeductorZckckjvp :BaseDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        /// <summary>
        /// A null option returns null; any other option returns a fresh list that nothing here
        /// fills.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions option)
        {
            if (option == null) return null;

			var deductionBusiComponents = new List<ModelInstance>();

            var allModelInstances = option.AllModelComponents;
			// Where keeps what IsConcrete accepts; ToList gives the loop a fixed list to walk.
			allModelInstances = allModelInstances.Where(i => IsConcrete(i)).ToList();


			List<ModelInstance> cDaoKong = new List<ModelInstance>();

			foreach( var c in allModelInstances )
			{
				if ( IsConstructionTechnology_Caotongpinban(c) )
					cDaoKong.Add(c);

			}


			CalculateVariable cv = new CalculateVariable(option, cDaoKong);

			/*
			 * 4.一次结构时，混凝土板芯割除：
			 * 割除：套筒接头、或U形套筒接头、或加强钢筋接头、或止水加强钢筋接头、或任何对接处，所处的二次结构（吊装板外）的各附属构件、外加剂、发泡剂。
			 * 扣减量 = min(其割除关联的一次结构构件的体积、二次结构体积)
			 * */
			EachQuantityDeducter deducter = new EachQuantityDeducter(cv, null, cDaoKong);
			// If no component matched, this still runs, on an empty list.
			deducter.CalculateEachComponent();
			// Called after the per-component calculation on the same deducter.
			deducter.SetDebugInfomation();


            return deductionBusiComponents;


        }

        #endregion
    }
}
