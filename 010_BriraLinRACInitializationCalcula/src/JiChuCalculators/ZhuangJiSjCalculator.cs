/*
 * Sets model-derived properties for a ZhuangJi component of kind "Sj" and writes no fixed
 * defaults. When the host's integer parameter named in the code is non-zero, the calculator stores
 * it as Mcs and measures the main solid's extent from the origin and its vertical span. It takes
 * height and wall distance from the layout area data, falling back to the family info and
 * GetDisToWall. It then checks the extents against the parent through PitProductInfo and writes H
 * and WallMargin.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.ZhuangJi, "Sj")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class ZhuangJiSjCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var host = c.Request.Base.Model.RevitModel.RevitModelAdapter as BriraLin.RvtWrapper.Core.DB.IElement;
            var param = host.get_Parameter("模数数量");
            // If the parameter is missing or 0, nothing at all is written and success is still
            // returned.
            if (param != null && param.AsInteger() != 0)
            {
                int mcs = param.AsInteger();
                SetValue(c, "Mcs", mcs.ToString());

                SolidInfo solidInfo = GetAjMainSolidInfo(c);
                XYZ minXYZ = solidInfo.solidMin;
                XYZ maxXYZ = solidInfo.solidMax;
                // Length is twice max.X, and width is twice the larger of max.Y and -min.Y. For
                // example, max.Y 400 and min.Y -500 give a width of 1000.
                double llength = maxXYZ.X;
                double lwidth = Math.Max(maxXYZ.Y, -minXYZ.Y);
                double totalLength = Math.Abs(llength * 2);
                double totalWidth = Math.Abs(lwidth * 2);
                double vDistance = Math.Abs(maxXYZ.Z - minXYZ.Z);

                double height = 0, thickness = 0;
                ThreePanel threePanel = this.GetLayoutAreaData(host);
                // RightSpace 800 and LeftSpace -600 give a wall distance of 600.
                double wallDistance = Math.Min(threePanel.RightSpace, -threePanel.LeftSpace);//mm
                bool hasWall = false;
                if (threePanel.HasLayout)
                {
                    height = threePanel.LayoutHeight;
                    hasWall = true;
                }
                // A layout that reports height 0 still keeps its wall distance here; only the
                // height is re-read from the family.
                if (height == 0)
                {
                    var f = c.Request.Product.FamilyInfo as FamilyInfo;
                    height = GetHeight(f);
                    if (hasWall == false)
                    {
                        wallDistance = GetDisToWall(c);
                    }
                }
                ProductTree pt = c.Request.Product;
                ProductTree parent = pt != null ? pt.Parent as ProductTree : null;
                if (pt != null && pt.FamilyInfo != null)
                {
                    PitProductInfo info = new PitProductInfo(parent);
                    //foundation可以是坑的xy大于零件xy，并且在地坑的z高度之下
                    List<IElement> list_child;
                    if (info.SizeOverlap(vDistance, totalLength, totalWidth, out list_child))
                    {
                        if (height < thickness)
                        {
                            height += thickness;
                        }
                    }
                }

                // The height is stored under H, like the Hk calculator, with at most two decimals.
                base.SetValue(c, "H", height.ToString("0.##"));

                // For example, 1234 mm becomes 12.34 tenths, rounded up to 13, and is written as
                // "1.3" metres.
                SetValue(c, "WallMargin", (Math.Ceiling(wallDistance / 1000 * 10) / 10).ToString("0.#"));
            }


            return BaseCalculator.CalculateSuccessReslut();
        }
    }
}
