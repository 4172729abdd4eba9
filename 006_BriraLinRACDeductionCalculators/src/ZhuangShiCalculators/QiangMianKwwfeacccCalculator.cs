/*
 * Deducts candidate components from the room's first model instance for QiangMian, exported under
 * key "KWWFEACCC". DedcutCompoent reads sizes from the CAD section properties and takes candidates
 * from the inherited GetDeductComponents. For each candidate lying left of the first instance, it
 * records a DeductObjInfor on that instance. The output reports a zero area and echoes length,
 * width and height.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Model.Elements;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KWWFEACCC")]
    public class QiangMianKwwfeacccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 变量定义

            double area = 0, length = 0, width = 0, height = 0;

            #endregion

            #region 防止拷贝错误

            // Returns before reading or writing anything when the configured component type is not
            // QiangMian, so o is left untouched.
            if (this.BaseCalculateSetting.ComponentType != ComponentType.QiangMian)
            {
                return;
            }

            #endregion

            #region 解析构建的变量值

            // A missing key or a failed conversion leaves the value at 0, because each empty catch
            // swallows the exception.
            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.Area))
            {
                try
                {
                    area = System.Convert.ToDouble(i.Cad.SectionProperties[ProductCADProperty.Area]);
                }
                catch { }
            }

            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.Length))
            {
                try
                {
                    length = System.Convert.ToDouble(i.Cad.SectionProperties[ProductCADProperty.Length]);
                }
                catch { }
            }

            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.Width))
            {
                try
                {
                    width = System.Convert.ToDouble(i.Cad.SectionProperties[ProductCADProperty.Width]);
                }
                catch { }
            }

            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.Height))
            {
                try
                {
                    height = System.Convert.ToDouble(i.Cad.SectionProperties[ProductCADProperty.Height]);
                }
                catch { }
            }
            #endregion

            #region 扣減计算
            // All entries go to the first instance, and an empty ModelInsts makes this indexing
            // throw.
            ModelInstance modIns = i.Room.ModelInsts[0];
            foreach (ModelInstance ins in GetDeductComponents(i))
            {
                double rightMaxX = ins.CadMaxXInSketch.Value;
                // Only candidates whose right edge in the sketch is strictly less than the first
                // instance's right edge are deducted.
                if (rightMaxX < modIns.CadMaxXInSketch.Value)
                {
                    //对于差低跨的情况，处理方法有两种：
                    //1、把它当作楼板或者剪力墙来处理，扣减厚度（如果差低跨部分有额外的构成甚至建模，当作楼板或者剪力墙处理就不妥当了，这时应该采用2的处理）
                    //2、把它当作墙来处理，扣减高度
                    //剪力墙、楼板，造型构件判定不出来，要指定判定方式
                    double cuoshu = 0;
                    try
                    {
                        // If the lookup or the parse throws, cuoshu stays 0 and the candidate
                        // falls through to the else branch.
                        cuoshu = double.Parse(modIns.Properties[ComponentNormalProperty.CuoShuAllHightNum].ToString());
                    }
                    catch { }
                    if (modIns.Properties.ContainsKey(ComponentNormalProperty.CuoShuType) && cuoshu > 1.0E-6)
                    {
                        // Worked example: if the candidate's CadMaxYInSketch is 1000, the first
                        // instance's value must be above 1019.999999. So 1020 adds an entry and
                        // 1015 adds none.
                        if (modIns.CadMaxYInSketch.Value > ins.CadMaxYInSketch.Value + 20 - 1.0E-6)
                        {
                            modIns.DeductObjInfor.Add(new DeductObjInfor(ins.Id, GetArea(ins), ins.DeductType));
                        }
                    }
                    else
                    {
                        // Without both CuoShu settings, every left-lying candidate is deducted,
                        // using GetArea with the extra argument 1.
                        modIns.DeductObjInfor.Add(new DeductObjInfor(ins.Id, GetArea(ins, 1), ins.DeductType));
                    }
                }
            }

            #endregion

            #region 构建输出值

            // DeductArea is 0 here because the amounts are carried by DeductObjInfor instead.
            o.Add(OutputProperty.DeductArea, 0);
            o.Add(OutputProperty.DeductLength, length);
            o.Add(OutputProperty.DeductWidth, width);
            o.Add(OutputProperty.DeductHeight, height);

            #endregion
        }
        #endregion
    }
}
