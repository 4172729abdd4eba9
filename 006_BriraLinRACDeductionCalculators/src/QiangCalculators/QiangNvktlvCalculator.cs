/*
 * Registers the "NVKTLV" calculator for ComponentType.Qiang, built on BaseQiangCalculator.
 * DeductionUtil supplies the instances to deduct, and DedcutCompoent stores the host's
 * deduction-in amount on each returned instance by one of three paths. The material-property path
 * also marks the owner's referenced material. The SpaceUnitType.E path keeps the stored
 * DeductionInArea. The remaining path measures the area from geometry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.Framework;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Rules;
using Component = BriraLin.RAC.Core.DB.Component.Instances.ModelInstance;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators {
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NVKTLV")]
    public class QiangNvktlvCalculator : BaseQiangCalculator, IDeductionCalculator {
        /// <summary>
        /// Returns DeductionUtil.GetNvktlvDeductInstance for i.Component without filtering.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i) {
            var hostInstance = i.Component;
            return DeductionUtil.GetNvktlvDeductInstance(hostInstance);
        }

        public override void DedcutCompoent(CalculatorOptions i, InterResult o) {

            // The returned component is cast to Instance while the host is cast to ModelInstance.
            // If this cast gives null, all of the work is skipped.
            Instance returnComponent = i.Component as Instance;
            if (returnComponent != null) {
                //当前计算的构件
                var hostComponent = i.CurrentCalERule.DeductionType == (int)QuotaRuleDeductionType.Host ? i.OriginalComponent as Component : i.Component as Component;
                //返回值获取
                double inValueAmount = hostComponent.GetValCondition(CalculateConstant.DeductionInAmountDual, () => 0);
                double deductionAmount = returnComponent.GetValCondition(CalculateConstant.DeductionAmount, () => 0);
                // This is read before any write, so the E branch stores back the area the
                // component already carried.
                double deductionInArea=returnComponent.GetValCondition(CalculateConstant.DeductionInArea,()=>0);
               
                //判断返回的构件是否是基于构件的扣减,因为识别基于材料或者构件的扣减规则
                returnComponent.SetValCondition("IsComponentDedcut", () => {
                    return hostComponent.GetValCondition(CalculateConstant.DeductionInAmountDual, () => 0) > 0;
                });


                //判断是否是通过计算规则影响的
                if (!returnComponent.GetValCondition("IsComponentDedcut",()=>false) && returnComponent.IsMaterialProperty && i.CurrentCalERule.Action != -1)
                {
                    //如果是相应的属性影响的,返回的构件需要同时减去当前构件和对应的材料
                    returnComponent.SetValCondition(CalculateConstant.DeductionInAmountDual, (() => { return inValueAmount; }));
                    returnComponent.SetValCondition(CalculateConstant.DeductionInAmount, () =>
                    {
                        return inValueAmount;
                    });

                    // A new ModelInstance is supplied as the default for the owner's value named
                    // by RefMaterialName, so the null check only skips a stored null. That
                    // material then gets DeductionInValue equal to inValueAmount.
                    var ownerMaterial = ((Component)(returnComponent.FindOwnerComponent())).GetValCondition(returnComponent.RefMaterialName,()=>new ModelInstance());
                    if (ownerMaterial != null) { ownerMaterial.SetValCondition(CalculateConstant.DeductionInValue, () => { return inValueAmount; }); }

                }
                else {
                    //判定是否是砌体,对应仅扣减原始的构件
                    //判定是体积还是体积/面积
                    if (i.CurrentCalERule.WorkAttrType == (int)SpaceUnitType.E) {
                        returnComponent.SetValCondition(CalculateConstant.DeductionInAmountDual, (() => { return inValueAmount; }));
                        returnComponent.SetValCondition(CalculateConstant.DeductionInAmount, (() => {
                            return inValueAmount - deductionAmount;
                        }));
                        returnComponent.SetValCondition(CalculateConstant.DeductionInArea,()=> { return deductionInArea; });
                    } else {
                        // Picks the largest gross area among inner geometry faces whose normal is
                        // parallel to the host's original direction. Matching faces of 2.4 and 1.8
                        // give 2.4, and when no face matches, FirstOrDefault gives 0.
                        double hostArea = returnComponent.InnerGeo.GetFaceArea().Where(f => f.N.IsParallel(hostComponent.OriginalComponent.Direction)).Select(f => f.GrossArea).OrderByDescending(a => a).FirstOrDefault();
                        returnComponent.SetValCondition(CalculateConstant.DeductionInAmountDual, (() => {
                            return inValueAmount;
                        }));
                        returnComponent.SetValCondition(CalculateConstant.DeductionInAmount, (() => {
                            return inValueAmount - deductionAmount;
                        }));
                        // Both non-material paths store inValueAmount minus deductionAmount. They
                        // differ only in where the stored area comes from.
                        returnComponent.SetValCondition(CalculateConstant.DeductionInArea, () => { return hostArea; });
                    }
                }
            }
        }

    }
}
