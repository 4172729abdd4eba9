/*
 * Sets starting properties for a ZhuangJi component of kind "U", exported under a raw numeric
 * component type. Fourteen fixed defaults are always written, including H. When the host's integer
 * parameter named in the code is non-zero, the calculator stores it as Mcs and measures the main
 * solid's extent from the origin and its vertical span. It picks a height from the layout area
 * data or the family info, and a wall distance from the panel or GetDisToWall. It checks the
 * extents against the parent through PitProductInfo and writes the height under C and the distance
 * as WallMargin. A private GetHeight returns 0 for a null solid.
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
    [ComponentExportAttribute(typeof(IInitializationCalculator), (BriraLin.RAC.Core.DB.Component.Types.ComponentType)50005, "U")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class ZhuangJiUCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            this.SetValue(c, "FacaiCF", "26");
            this.SetValue(c, "Cj", "5");
            this.SetValue(c, "J1", "560");
            this.SetValue(c, "J2", "230");
            // This fixed H is the only H written, because the derived height below goes to C.
            this.SetValue(c, "H", "2.554");
            this.SetValue(c, "R", "100");
            this.SetValue(c, "R1", "50");
            this.SetValue(c, "F", "15");
            this.SetValue(c, "F1", "10");
            this.SetValue(c, "Htbf", "3");
            this.SetValue(c, "Znmll", "5");

            this.SetValue(c, "AjccBX", "0");
            this.SetValue(c, "AjccYX", "0");
            this.SetValue(c, "AjccLX", "0");
            
            var host = c.Request.Base.Model.RevitModel.RevitModelAdapter as BriraLin.RvtWrapper.Core.DB.IElement;
            var param = host.get_Parameter("模数数量");
            // If the parameter is missing or 0, only the defaults above are written, and C, Mcs
            // and WallMargin stay unset.
            if (param != null && param.AsInteger() != 0)
            {
                int mcs = param.AsInteger();
                SetValue(c, "Mcs", mcs.ToString());

                SolidInfo solidInfo = GetAjMainSolidInfo(c);
                XYZ minXYZ = solidInfo.solidMin;
                XYZ maxXYZ = solidInfo.solidMax;
                // The solid is measured outward from the origin. For example, max.X 450 gives a
                // length of 900, and max.Y 400 with min.Y -500 gives a width of 1000.
                double llength = maxXYZ.X;
                double lwidth = Math.Max(maxXYZ.Y, -minXYZ.Y);
                double totalLength = Math.Abs(llength * 2);
                double totalWidth = Math.Abs(lwidth * 2);
                // This vertical span is the first argument to SizeOverlap below.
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
                // Covers both no layout and a layout reporting height 0. Only the first case also
                // swaps in GetDisToWall.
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
                // With at most two decimals, 1234.567 is written as "1234.57".
                base.SetValue(c, "C", height.ToString("0.##"));

                // Millimetres are converted to metres and rounded up to a tenth, so -250 becomes
                // -2.5, then the ceiling -2, written "-0.2".
                SetValue(c, "WallMargin",(Math.Ceiling(wallDistance / 1000 * 10) / 10).ToString("0.#"));
            }
            return BaseCalculator.CalculateSuccessReslut();
        }

        /// <summary>
        /// Returns 0 for a null solid instead of calling into it; otherwise it returns the solid's
        /// own Height().
        /// </summary>
        private double GetHeight(ISolid dtSolid)
        {
            if (dtSolid == null) return 0;
            return dtSolid.Height();
        }
    }
}
