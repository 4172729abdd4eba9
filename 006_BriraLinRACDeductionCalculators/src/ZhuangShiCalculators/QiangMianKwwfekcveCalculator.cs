/*
 * Sums a deduction area for QiangMian components, exported under key "KWWFEKCVE", starting from
 * the CAD Area value and adding one amount per inherited deduct candidate. For each candidate it
 * sets a file form of "ACCAR" or "TCH" by parsing the model's CAD elements and takes the
 * subcomponent face profile area. It then adjusts that area according to the file form. When the
 * model's Build_Type equals Build_Type.Build_TK, the amount is replaced by thickness times length
 * times width divided by 1e6. The total is written to o as DeductArea, together with the parsed
 * length, width and height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Model.Elements;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KWWFEKCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKwwfekcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 变量定义

            double area = 0, length = 0, width = 0, height = 0;
            double area_temp = 0;

            #endregion

            #region 防止拷贝错误

            // A different configured component type returns early, so o receives nothing.
            if (this.BaseCalculateSetting.ComponentType != ComponentType.QiangMian)
            {
                return;
            }

            #endregion


            #region 解析构建的变量值
            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.Area))
            {
                try
                {
                    // area is accumulated with +=, so the CAD Area becomes the base to which each
                    // candidate's amount is added.
                    area += Convert.ToDouble(i.Cad.SectionProperties[ProductCADProperty.Area]);
                }
                catch { }
            }
            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.Length))
            {
                try
                {
                    length = Convert.ToDouble(i.Cad.SectionProperties[ProductCADProperty.Length]);
                }
                catch { }
            }
            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.Width))
            {
                try
                {
                    width = Convert.ToDouble(i.Cad.SectionProperties[ProductCADProperty.Width]);
                }
                catch { }
            }
            if (i.Cad.SectionProperties.ContainsKey(ProductCADProperty.Height))
            {
                try
                {
                    height = Convert.ToDouble(i.Cad.SectionProperties[ProductCADProperty.Height]);
                }
                catch { }
            }
            #endregion
            #region 扣减计算
            foreach (ModelInstance mod in GetDeductComponents(i))
            {
                // Reset for each candidate so that an amount from the previous one never carries
                // over.
                area_temp = 0;

                {
                    RAC.Core.DB.Model.Model model = mod.Module.Model;

                    // Stays empty when no parsed element matches this candidate, and then neither
                    // file-form branch below applies.
                    string fileform = string.Empty;
                    // The CAD elements are parsed again for every candidate, from the model's file
                    // path and boundary.
                    IList<CADModelElement> cadModEles = CADModelElementParse.Parse(mod.Module.Model.FilePath, mod.Module.Model.BoundaryAdaptedTo);
                    foreach (CADModelElement cadelement in cadModEles)
                    {
                        // Only NormalInstance candidates can set fileform, and if several elements
                        // share the Id, the last one decides.
                        if (mod is NormalInstance)
                        {
                            NormalInstance ins = mod as NormalInstance;
                            if (cadelement.InstanceId == ins.Id)
                            {
                                if (cadelement.IsExistForm)
                                {
                                    fileform = "ACCAR";
                                }
                                else
                                {
                                    fileform = "TCH";
                                }
                            }
                        }
                    }
                    #region 新算法比例面宽
                    // 在非tch版本，构件分为两种，一种带CAD图的，靠CAD图提取比例面宽，一种非CAD图的
                    if (mod.SubComponent != null)
                    {
                        BriraLin.RAC.Geometry.PolyLine faceprofile = mod.SubComponent.FaceProfile;
                        if (faceprofile != null)
                        {
                            // A clockwise profile is flipped first, so the area is taken from the
                            // counter-clockwise orientation.
                            if (faceprofile.IsClockwise)
                            {
                                faceprofile = faceprofile.Flip();
                            }
                            // Example: a 2000 by 1500 profile gives 3,000,000 / 1e6 = 3.
                            area_temp = faceprofile.Area / 1e6;
                        }
                    }
                    #endregion

                    #region 方法一移除(按比例面宽形成自身区块来扣减)
                    // Because of the &&, IsHoleModel is read only for ACCAR files. That read and
                    // its Convert.ToBoolean have no try/catch around them.
                    if (string.Compare(fileform, "ACCAR", true) == 0 && System.Convert.ToBoolean(mod.Properties[ComponentNormalProperty.IsHoleModel]))
                    {
                        // Scales the profile area by the adjusted length, caps it at GetArea(mod),
                        // then rounds to KeepNum decimal places.
                        area_temp = BriraLin.RAC.Geometry.MathUtility.ALittleLess(length) * area_temp;
                        area_temp = Math.Min(area_temp, GetArea(mod));
                        area_temp = System.Math.Round(area_temp, this.KeepNum);
                    }
                    #endregion

                    #region 方法二移除(扣减到扣减区域高度)
                    if (string.Compare(fileform, "TCH", true) == 0)
                    {
                        // For TCH files the amount is instead capped at the adjusted length.
                        area_temp = Math.Min(MathUtility.ALittleLess(length), area_temp);
                    }
                    #endregion

                    #region 利用图框尺寸，形成更张的扣减区域
                    // 生成方式
                    string build_type;
                    if (model.ModelProperties.ContainsKey(ModelProperty.Build_Type))
                    {
                        // Neither this read nor the numeric conversion below is wrapped in
                        // try/catch, so a non-numeric Build_Type propagates an exception out of
                        // the method.
                        build_type = model.ModelProperties[ModelProperty.Build_Type].ToString();

                        if (MathNew2.EqualAssert(Convert.ToDouble(build_type), Build_Type.Build_TK))
                        {
                            // 生成方式为图框生成时，扣减区域，采用长方体扣减
                            //扣减区域 = 厚度 * 扣减扩展长 * 扣减扩展高
                            area_temp = Convert.ToDouble(mod.Properties[ComponentNormalProperty.OrigWallThickLength]) * length * width / 1000000;
                        }
                    }
                    #endregion
                    // Each candidate's amount, including 0 when no profile or override applied, is
                    // added to the running total.
                    area += area_temp;


                }
            }
            #endregion

            #region 构建输出值

            o.Add(OutputProperty.DeductArea, area);
            o.Add(OutputProperty.DeductLength, length);
            o.Add(OutputProperty.DeductWidth, width);
            o.Add(OutputProperty.DeductHeight, height);

            #endregion
        }

        #endregion
    }
}
