/*
 * Computes a summed deduction area for QiangMian components, exported under key "KWWFEKTCV". Each
 * inherited candidate contributes its subcomponent face profile area, weighted by extrusion depths
 * and residual factors and then rounded. The factors come from the subcomponent, or from the model
 * when the model carries both. Model files of type "accar" cap the amount by length. Other files
 * lose the share above the first profile of the first qualifying Dynamic or Main instance whose
 * model type starts with ModelType.G_JLQ. The CAD Area plus all amounts becomes DeductArea.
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
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "KWWFEKTCV")]
    public class QiangMianKwwfektcvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator 成员

        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 变量定义

            double area = 0, length = 0, width = 0, height = 0;
            double area_temp;

            #endregion

            #region 防止拷贝错误

            // A mismatched component type exits before any input is read.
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
                    // Seeds the total: += on a zero area makes the CAD Area the starting sum.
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
                // Cleared for each candidate, so a candidate without SubComponent or FaceProfile
                // starts from 0.
                area_temp = 0;

                {
                    RAC.Core.DB.Model.Model model = mod.Module.Model;
                    if (mod.SubComponent != null)
                    {
                        BriraLin.RAC.Geometry.PolyLine faceprofile = mod.SubComponent.FaceProfile;
                        if (faceprofile != null)
                        {
                            // Clockwise profiles are flipped before the area is taken, and the
                            // area is then divided by 1e6.
                            if (faceprofile.IsClockwise)
                            {
                                faceprofile = faceprofile.Flip();
                            }
                            area_temp = faceprofile.Area / 1e6;
                        }
                    }

                    // Each depth or factor defaults to 0 when its key is missing. The conversions
                    // here have no try/catch, so a non-numeric value throws.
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
                    // Skipped when the weighted sum is 0 or the model holds both factors. Example:
                    // depths 300 and 100 with subcomponent factors 1 and 0 give 300 / 400, so an
                    // area of 4 becomes 3.
                    if (qwreJzmh * qwreJzmhd + qwreSzmh * qwreSzmhd != 0
                        && !(model.ModelProperties.ContainsKey(ProductRoomProperty.ResidualSetA) && model.ModelProperties.ContainsKey(ProductRoomProperty.ResidualSetB)))
                    {
                        area_temp = area_temp * (qwreJzmh * qwreJzmhd + qwreSzmh * qwreSzmhd) / (qwreJzmh + qwreSzmh);
                    }
                    // The model-level factors, when both are present, weight the area instead of
                    // the subcomponent factors.
                    if (model.ModelProperties.ContainsKey(ProductRoomProperty.ResidualSetA) && model.ModelProperties.ContainsKey(ProductRoomProperty.ResidualSetB)
                        && qwreJzmh + qwreSzmh != 0)
                    {
                        // Reached only when the depth sum is nonzero, so for a zero sum the model
                        // factors are neither read nor applied.
                        qwreJzmhd = Convert.ToDouble(model.ModelProperties[ProductRoomProperty.ResidualSetA]);
                        qwreSzmhd = Convert.ToDouble(model.ModelProperties[ProductRoomProperty.ResidualSetB]);

                        area_temp = area_temp * (qwreJzmhd * qwreJzmh + qwreSzmhd * qwreSzmh) / (qwreJzmh + qwreSzmh);
                    }
                    // Rounded to KeepNum decimal places before the cap or the trim below.
                    area_temp = System.Math.Round(area_temp, this.KeepNum);
                    // The match ignores case, so "ACCAR" and "Accar" both take the length cap.
                    if (string.Compare(model.FileType, "accar", true) == 0)
                    {
                        area_temp = Math.Min(MathUtility.ALittleLess(length), area_temp);
                    }
                    else
                    {
                        // The adjusted length is compared with Z values here: the instance face
                        // tops and the profile Maxz.
                        double qwredh = MathUtility.ALittleLess(length);
                        // Shared across every instance in the loop, so only the first profile met
                        // among the qualifying instances drives the trim.
                        int innum = 0;
                        // Walks the room of this.CalculateOptions rather than the i argument.
                        foreach (ModelInstance ins in this.CalculateOptions.Room.ModelInsts)
                        {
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
                                            // A gap of 1.0E-5 or less is treated as no excess and
                                            // leaves the amount unchanged.
                                            if (jlqzdgd - qwredh > 1.0E-5)
                                            {
                                                // Example: Maxz 2800, adjusted length 2100 and
                                                // FaceOffsetZ 0 remove 700 / 2800, a quarter, so an
                                                // area of 2 becomes 1.5.
                                                double areashangtai = area_temp * (jlqzdgd - qwredh) / (jlqzdgd - ins.FaceOffsetZ);
                                                area_temp = area_temp - areashangtai;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Adds the candidate's final amount to the total.
                    area += area_temp;

                }
            }
            #endregion

            #region 构建输出值

            // DeductArea is the CAD Area plus every candidate's amount, and the sizes are echoed
            // as parsed.
            o.Add(OutputProperty.DeductArea, area);
            o.Add(OutputProperty.DeductLength, length);
            o.Add(OutputProperty.DeductWidth, width);
            o.Add(OutputProperty.DeductHeight, height);

            #endregion
        }

        #endregion
    }
}
