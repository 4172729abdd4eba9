/*
 * Sums a deduction area for QiangMian components, exported under key "KWWFEKMCVE", starting from
 * the CAD Area value. For each inherited candidate it takes the subcomponent face profile area,
 * weights it by extrusion depths and residual factors, and rounds it. For "accar" model files it
 * then caps the amount by length. For other files it trims the part above the first profile of the
 * first Dynamic or Main instance whose model type starts with ModelType.G_JLQ. The total goes to
 * DeductArea, along with the parsed length, width and height.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Model.Elements;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KWWFEKMCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianKwwfekmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 变量定义

            double area = 0, length = 0, width = 0, height = 0;
            double area_temp;

            #endregion

            #region 防止拷贝错误

            // Returns early, with o empty, for any other configured component type.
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
                    // The CAD Area seeds the total, because area is accumulated rather than
                    // assigned.
                    area += System.Convert.ToDouble(i.Cad.SectionProperties[ProductCADProperty.Area]);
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

            #region 扣减计算
            foreach (ModelInstance mod in GetDeductComponents(i))
            {
                // Reset for each candidate, so a candidate without a profile contributes 0.
                area_temp = 0;
                {
                    RAC.Core.DB.Model.Model model = mod.Module.Model;
                    if (mod.SubComponent != null)
                    {
                        BriraLin.RAC.Geometry.PolyLine faceprofile = mod.SubComponent.FaceProfile;
                        if (faceprofile != null)
                        {
                            // Flipped so that a clockwise profile is measured counter-clockwise.
                            // The result is then divided by 1e6, so 3,000,000 becomes 3.
                            if (faceprofile.IsClockwise)
                            {
                                faceprofile = faceprofile.Flip();
                            }
                            area_temp = faceprofile.Area / 1e6;
                        }
                    }

                    double qwreJzmh = 0;
                    double qwreJzmhd = 0;
                    double qwreSzmh = 0;
                    double qwreSzmhd = 0;
                    if (mod.Properties.ContainsKey(ProductRoomProperty.ZWesternExtrusionDepth))
                    {
                        qwreJzmh = Convert.ToDouble(mod.Properties[ProductRoomProperty.ZWesternExtrusionDepth]);
                    }
                    if (mod.SubComponent != null && mod.SubComponent.NewBoundaryProperties.ContainsKey(ProductRoomProperty.ResidualSetA))
                    {
                        qwreJzmhd = Convert.ToDouble(mod.SubComponent.NewBoundaryProperties[ProductRoomProperty.ResidualSetA]);
                    }
                    if (mod.Properties.ContainsKey(ProductRoomProperty.ZNorthExtrusionDepth))
                    {
                        qwreSzmh = Convert.ToDouble(mod.Properties[ProductRoomProperty.ZNorthExtrusionDepth]);
                    }
                    if (mod.SubComponent != null && mod.SubComponent.NewBoundaryProperties.ContainsKey(ProductRoomProperty.ResidualSetB))
                    {
                        qwreSzmhd = Convert.ToDouble(mod.SubComponent.NewBoundaryProperties[ProductRoomProperty.ResidualSetB]);
                    }
                    // The subcomponent weighting applies only when the weighted sum is nonzero and
                    // the model does not carry both factors. Example: depths 200 and 100 with
                    // factors 0.5 and 1 give (100 + 100) / 300, so an area of 3 becomes 2.
                    if (qwreJzmh * qwreJzmhd + qwreSzmh * qwreSzmhd != 0
                        && !(model.ModelProperties.ContainsKey(ProductRoomProperty.ResidualSetA) && model.ModelProperties.ContainsKey(ProductRoomProperty.ResidualSetB)))
                    {
                        area_temp = area_temp * (qwreJzmh * qwreJzmhd + qwreSzmh * qwreSzmhd) / (qwreJzmh + qwreSzmh);
                    }
                    // When the model also carries both residual factors, the area is weighted
                    // with the model's values instead of the subcomponent's.
                    if (model.ModelProperties.ContainsKey(ProductRoomProperty.ResidualSetA) && model.ModelProperties.ContainsKey(ProductRoomProperty.ResidualSetB))
                    {
                        qwreJzmhd = Convert.ToDouble(model.ModelProperties[ProductRoomProperty.ResidualSetA]);
                        qwreSzmhd = Convert.ToDouble(model.ModelProperties[ProductRoomProperty.ResidualSetB]);

                        // Skipped when the two depths sum to 0, which leaves the area unweighted.
                        if (qwreJzmh + qwreSzmh != 0)
                        {
                            area_temp = area_temp * (qwreJzmhd * qwreJzmh + qwreSzmhd * qwreSzmh) / (qwreJzmh + qwreSzmh);
                        }
                    }
                    // Rounds to KeepNum decimal places before the length cap or the trim.
                    area_temp = System.Math.Round(area_temp, this.KeepNum);
                    // The comparison ignores case, so "ACCAR" also takes this branch.
                    if (string.Compare(model.FileType, "accar", true) == 0)
                    {
                        //对话框划线、扣减高度扣减区
                        area_temp = Math.Min(MathUtility.ALittleLess(length), area_temp);
                    }
                    else
                    {
                        //对话框划线、按照剪力墙顶端数据，抬高扣减区
                        double qwredh = MathUtility.ALittleLess(length);
                        // innum counts profiles across all qualifying instances, so only the first
                        // profile of the first qualifying instance is ever used for the trim.
                        int innum = 0;
                        // Iterates the room held by the calculator's CalculateOptions, not the i
                        // argument.
                        foreach (ModelInstance ins in this.CalculateOptions.Room.ModelInsts)
                        {
                            // Only instances whose adjusted face top lies above the adjusted
                            // length are considered. They must also be Dynamic or Main, with a
                            // model type starting with ModelType.G_JLQ.
                            double inshigh = MathUtility.ALittleLess(ins.FaceOffsetZ + ins.FaceHeight);
                            if (inshigh > qwredh)
                            {
                                if ((ins.InternalComponentType == InternalComponentType.Dynamic || ins.InternalComponentType == InternalComponentType.Main)
                                    && ins.Module.Model.Type.StartsWith(ModelType.G_JLQ))
                                {
                                    foreach (Wall2D wall in ins.Profiles)
                                    {
                                        innum++;
                                        if (innum == 1)
                                        {
                                            double jlqzdgd = wall.Maxz;
                                            if (jlqzdgd - qwredh > 1.0E-5)//抬高不够差一点
                                            {
                                                // Removes the share of the area between the adjusted
                                                // length and the profile's Maxz. Example: Maxz 3000,
                                                // adjusted length 2400 and FaceOffsetZ 0 remove 600
                                                // / 3000, so an area of 2 becomes 1.6.
                                                double areashangtai = area_temp * (jlqzdgd - qwredh) / (jlqzdgd - ins.FaceOffsetZ);
                                                area_temp = area_temp - areashangtai;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Each candidate's adjusted amount is added to the running total that becomes
                    // DeductArea.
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
