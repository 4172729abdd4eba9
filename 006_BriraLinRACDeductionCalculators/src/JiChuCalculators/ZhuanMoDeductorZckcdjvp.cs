/*
 * Selects concrete components from the calculator options and sorts them into three sets: those
 * passing IsConstructionTechnology_XianJiaoBenTi, those passing
 * IsConstructionTechnology_NeiBaoBenTi, and the rest. The rest builds the CalculateVariable. The
 * first two sets go straight to an EachQuantityDeducter, which calculates each component and then
 * records debug information. Because the creation policy is NonShared, every import gets its own
 * instance.
 */
using System;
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Zckcdjvp, "ZCKCDJVP")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuanMoDeductorZckcdjvp :BaseDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        /// <summary>
        /// A null option gives null. Otherwise the caller gets the new list, which stays empty
        /// because nothing here adds to it.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions option)
        {
            if (option == null) return null;

			var deductionBusiComponents = new List<ModelInstance>();

            var allModelInstances = option.AllModelComponents;
			// ToList fixes the filtered set, so both loops and the Contains checks see the same
			// components.
			allModelInstances = allModelInstances.Where(i => IsConcrete(i)).ToList();


			List<ModelInstance> cDiaoZhuangBanWai = new List<ModelInstance>();
			List<ModelInstance> cDiaoZhuangBanNei = new List<ModelInstance>();

			foreach( var c in allModelInstances )
			{
				if ( IsConstructionTechnology_XianJiaoBenTi(c) )
					cDiaoZhuangBanWai.Add(c);

				// The two checks are independent, so a component that passes both is added to both
				// lists.
				if ( IsConstructionTechnology_NeiBaoBenTi(c) )
					cDiaoZhuangBanNei.Add(c);
			}

			// cDiaoZhuangBanWai, cDiaoZhuangBanNei--->cRemainingC
			var cRemainingC = new List<ModelInstance>();
			foreach( var c in allModelInstances )
			{
				// A component is kept only if it is in neither list. Example: of 5 concrete
				// components, 2 pass the first check and 1 the second, with no overlap, so 2
				// remain.
				if ( cDiaoZhuangBanWai.Contains(c) == false &&
					 cDiaoZhuangBanNei.Contains(c) == false)
					 cRemainingC.Add(c);

			}


			// Only the remainder feeds the variable; the two matched lists reach the deducter
			// directly.
			CalculateVariable cv = new CalculateVariable(option, cRemainingC);

			/*
			 * 2.混凝土板芯割除：
						1、割除：施工工艺最终对比为“吊装板外”的混泥土各附属构件、外加剂、发泡剂（D）
						扣减量
		2、保留：施工工艺最终对比为“现浇（不包括吊装板外）”的混泥土各附属构件、外加剂、发泡剂（N）
			 * */
			EachQuantityDeducter deducter = new EachQuantityDeducter(cv, cDiaoZhuangBanWai, cDiaoZhuangBanNei);
			deducter.CalculateEachComponent();
			// This call comes after CalculateEachComponent on the same deducter.
			deducter.SetDebugInfomation();


            return deductionBusiComponents;


        }

        #endregion
    }
}
