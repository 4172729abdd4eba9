/*
 * Filters the options' components down to concrete ones and keeps those passing
 * IsConstructionTechnology_Caotongpinban. That one list is used twice: to build the
 * CalculateVariable and as the third argument of an EachQuantityDeducter whose second argument is
 * null. The deducter then calculates each component and sets its debug information.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Zckcfbvp, "ZCKCFBVP")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuanMoDeductorZckcfbvp :BaseDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        /// <summary>
        /// Returns null for a null option; otherwise it returns a new list that this method leaves
        /// empty.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions option)
        {
            if (option == null) return null;

			var deductionBusiComponents = new List<ModelInstance>();

            var allModelInstances = option.AllModelComponents;
			allModelInstances = allModelInstances.Where(i => IsConcrete(i)).ToList();


			List<ModelInstance> cCaoTongPinBan = new List<ModelInstance>();

			foreach( var c in allModelInstances )
			{
				// If nothing matches, the variable and deducter still run, with an empty list.
				if ( IsConstructionTechnology_Caotongpinban(c) )
					cCaoTongPinBan.Add(c);

			}


			CalculateVariable cv = new CalculateVariable(option, cCaoTongPinBan);

			/*
			 * 4.一次结构时，混凝土柱孔割除：
			 * 割除：保护层接头、或套筒接头、或加强钢筋接头、或止水加强钢筋接头、或任何对接处，所处的二次结构（钢楼承板）的各附属构件、外加剂、发泡剂。
			 * 扣减量 = min(其割除关联的一次结构构件的体积、二次结构体积)
			 * */
			EachQuantityDeducter deducter = new EachQuantityDeducter(cv, null, cCaoTongPinBan);
			deducter.CalculateEachComponent();
			// This runs after CalculateEachComponent on the same deducter.
			deducter.SetDebugInfomation();


            return deductionBusiComponents;


        }

        #endregion
    }
}
