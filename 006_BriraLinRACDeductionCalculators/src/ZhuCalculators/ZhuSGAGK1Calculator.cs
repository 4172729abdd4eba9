/*
 * Deduction calculator for the QXMaterial key SGAGK1. After checking the component type, it reads
 * the component's measures. For each deduct component it then adds the concrete area of that
 * component's deduct box and the component's formwork area to two totals, which are saved on the
 * current component as they grow.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using System.Collections;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// The export pairs IDeductionCalculator with QXMaterial and SGAGK1, and NonShared gives each
    /// import its own instance.
    /// </summary>
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QXMaterial, "SGAGK1")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuSgagk1Calculator : BaseZhuDeductionCalculator, IDeductionCalculator
    {

        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            ModelInstance DislocatableComponent = i.CurrentComponent;
            //特殊变量
            if (DislocatableComponent.ComponentType != ComponentType.QXMaterial)
            {
                throw new System.Exception("砼地沟沟盖板现浇不支持构件:" + DislocatableComponent.Name + "的计算!");
            }
            // Throws if ReferenceComponent is null; otherwise underscores in its name are turned
            // into hyphens.
            string material = DislocatableComponent.ReferenceComponent.Name.Replace("_", "-");
            
            var Conrete_厚度 = DislocatableComponent.Property.ReadDouble("厚度");
            var Conrete_体积 = DislocatableComponent.Property.ReadDouble("体积");
            var Conrete_面积 = DislocatableComponent.Property.ReadDouble("面积");
            var Conrete_长度 = DislocatableComponent.Property.ReadDouble("长度");
            var Conrete_模板面积 = DislocatableComponent.Property.ReadDouble("模板面积");
            var Conrete_外形体积 = DislocatableComponent.Property.ReadDouble("外形体积");
            var Conrete_水平模板面积 = DislocatableComponent.Property.ReadDouble("水平模板面积");
            var Conrete_水平投影面积 = DislocatableComponent.Property.ReadDouble("水平投影面积");
           
            #region 扣减逻辑
            { 
                IList DeductComs = i.CurrentComponent.DeductComponents;
                double deductConcreteArea = 0, deductTemplateArea = 0;
                
                // Each element is cast to ModelInstance, so an element of another type throws
                // InvalidCastException.
                foreach (ModelInstance com in DeductComs)
                {
                    var DeductContent_DeductModel = DislocatableComponent.CreateDisDeductBox(com);
                    //公共部分
                    deductConcreteArea += DeductContent_DeductModel.CalculateArea(i.CurrentComponent);
                    // Rewritten on every pass, so deduct areas of 0.4 and 0.6 leave 1.0 after the
                    // second pass.
                    i.CurrentComponent.Property.SetValue("扣减混凝土面积_SQM", deductConcreteArea);
                    // Formwork area is taken from the deduct component, not from its deduct box.
                    deductTemplateArea += com.CalculateTemplateArea();
                    i.CurrentComponent.Property.SetValue("扣减模板面积_SQM", deductTemplateArea);
                }
            }

            #endregion
    }
    }
}
