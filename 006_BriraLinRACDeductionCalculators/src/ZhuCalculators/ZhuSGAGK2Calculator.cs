/*
 * Runs the deduction step for QXMaterial components exported as SGAGK2. Other component types
 * raise an exception. For a valid component, each deduct component yields a deduct box whose
 * concrete area, together with the deduct component's own formwork area, is summed into two
 * properties on the current component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QXMaterial, "SGAGK2")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuSgagk2Calculator : BaseZhuDeductionCalculator, IDeductionCalculator
    {

        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            ModelInstance MiZhujihegairenkou = i.CurrentComponent;
            //特殊变量
            if (MiZhujihegairenkou.ComponentType != ComponentType.QXMaterial)
            {
                throw new System.Exception("连通体内砼结构扣减不支持构件:" + MiZhujihegairenkou.Name + "的计算!");
            }
            string material = MiZhujihegairenkou.ReferenceComponent.Name.Replace("_", "-");

            // Reads the component's thickness, volume, area, length, formwork and projection
            // measures by their property keys.
            var 砼_厚度 = MiZhujihegairenkou.Property.ReadDouble("厚度");
            var 砼_体积 = MiZhujihegairenkou.Property.ReadDouble("体积");
            var 砼_面积 = MiZhujihegairenkou.Property.ReadDouble("面积");
            var 砼_长度 = MiZhujihegairenkou.Property.ReadDouble("长度");
            var 砼_模板面积 = MiZhujihegairenkou.Property.ReadDouble("模板面积");
            var 砼_外形体积 = MiZhujihegairenkou.Property.ReadDouble("外形体积");
            var 砼_水平模板面积 = MiZhujihegairenkou.Property.ReadDouble("水平模板面积");
            var 砼_水平投影面积 = MiZhujihegairenkou.Property.ReadDouble("水平投影面积");

            #region 扣减逻辑
            {
                IList DeductComs = i.CurrentComponent.DeductComponents;                
                double 扣减混凝土面积合计 = 0;
                double 扣减模板面积合计 = 0;
                foreach (ModelInstance com in DeductComs)
                {
                    // CreateDisDeductBox pairs the current component with one deduct component,
                    // and CalculateArea then measures that box against the current component.
                    var 扣减构件 = MiZhujihegairenkou.CreateDisDeductBox(com);
                    //公共部分
                    扣减混凝土面积合计 += 扣减构件.CalculateArea(i.CurrentComponent);
                    // Updated on each iteration, so the stored value is the sum of the deduct
                    // components handled so far; with none, neither property is written.
                    i.CurrentComponent.Property.SetValue("扣减混凝土面积_SQM", 扣减混凝土面积合计);
                    扣减模板面积合计 += com.CalculateTemplateArea();
                    i.CurrentComponent.Property.SetValue("扣减模板面积_SQM", 扣减模板面积合计);
                }
            }

            #endregion
        }
    }
}
