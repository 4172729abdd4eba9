/*
 * Takes the concrete components from the options and keeps those passing
 * IsConstructionTechnology_Caotongpinban. The kept list goes both into a CalculateVariable and to
 * an EachQuantityDeducter as its third argument, with its second argument null. The deducter
 * calculates each component and then sets debug information.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Zckctjvp, "ZCKCTJVP")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuanMoDeductorZckctjvp :BaseDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        /// <summary>
        /// Null option gives null; otherwise a new list is returned that this method never adds to.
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
				// Components failing the check are dropped, and an empty result still reaches the
				// deducter.
				if ( IsConstructionTechnology_Caotongpinban(c) )
					cCaoTongPinBan.Add(c);

			}


			CalculateVariable cv = new CalculateVariable(option, cCaoTongPinBan);

			/*
			 * 3.混凝土钢楼承板孔割除：
			 * 1、割除：施工工艺最终对比为“钢楼承板”的混泥土各附属构件、外加剂、发泡剂（D）
			 * 扣减量
			 * */
			EachQuantityDeducter deducter = new EachQuantityDeducter(cv, null, cCaoTongPinBan);
			deducter.CalculateEachComponent();
			// Follows CalculateEachComponent on the same deducter.
			deducter.SetDebugInfomation();


            return deductionBusiComponents;


        }

        #endregion
    }
}
