/*
 * Sets starting properties for a ZhuangJi component of kind "SC". Eight fixed defaults are always
 * written. When the host's integer parameter named in the code is non-zero, the calculator stores
 * it as Mcs and measures the main solid's extent from the origin and its vertical span. It then
 * picks a height from the layout area data or the family info, and a wall distance from the panel
 * or GetDisToWall. Finally it checks the extents against the parent product through PitProductInfo
 * and writes the height as C and the wall distance as WallMargin.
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
    [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.ZhuangJi, "SC")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class ZhuangJiScCalculator : BaseCalculator, IInitializationCalculator
    {

        public InterResult Calculate(CalculatorOptions c)
        {

            this.SetValue(c, "Sjcd", "20");
            this.SetValue(c, "Cj", "5");
            this.SetValue(c, "Htbf", "3");
            this.SetValue(c, "Znmll", "5");

            this.SetValue(c, "AjccBX", "0");
            this.SetValue(c, "AjccYX", "0");
            this.SetValue(c, "AjccLX", "0");
            this.SetValue(c, "AjccGd", "0");


            var host = c.Request.Base.Model.RevitModel.RevitModelAdapter as BriraLin.RvtWrapper.Core.DB.IElement;
            var param = host.get_Parameter("模数数量");
            // Without a non-zero parameter value, only the defaults above are written.
            if (param != null && param.AsInteger() != 0)
            {
                int mcs = param.AsInteger();
                SetValue(c, "Mcs", mcs.ToString());

                SolidInfo solidInfo = GetAjMainSolidInfo(c);
                XYZ minXYZ = solidInfo.solidMin;
                XYZ maxXYZ = solidInfo.solidMax;
                // The extents are measured outward from the origin. Length is twice max.X, so
                // max.X 450 gives 900. Width is twice the larger of max.Y and -min.Y, so max.Y 400
                // and min.Y -500 give 1000.
                double llength = maxXYZ.X;
                double lwidth = Math.Max(maxXYZ.Y,-minXYZ.Y);
                double totalLength = Math.Abs(llength * 2);
                double totalWidth = Math.Abs(lwidth * 2);
                // This vertical span of the solid goes with the two extents into SizeOverlap.
                double vDistance = Math.Abs(maxXYZ.Z - minXYZ.Z);

                double height = 0, thickness = 0;
                ThreePanel threePanel = this.GetLayoutAreaData(host);
                // The nearer side space, with LeftSpace negated: RightSpace 800 and LeftSpace -600
                // give 600.
                double wallDistance = Math.Min(threePanel.RightSpace, -threePanel.LeftSpace);//mm
                bool hasWall = false;
                if (threePanel.HasLayout)
                {
                    height = threePanel.LayoutHeight;
                    hasWall = true;
                }
                // The family height is used when there is no layout or the layout height is 0. The
                // panel's wall distance is replaced only when no layout exists.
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
                // Unlike the Hk and Sj calculators, this one stores the height under C, with at
                // most two decimals.
                base.SetValue(c, "C", height.ToString("0.##"));
                // Millimetres are converted to metres rounded up to a tenth, so 1234 becomes
                // "1.3".
                SetValue(c, "WallMargin", (Math.Ceiling(wallDistance / 1000 * 10) / 10).ToString("0.#"));
            }

            return BaseCalculator.CalculateSuccessReslut();
        }
    }
}
