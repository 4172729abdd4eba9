/*
 * Sets starting properties for a ZhuangJi component of kind "Hk". Fixed defaults are always
 * written. When the host's integer parameter named in the code is non-zero, model-derived values
 * are added: the parameter becomes Mcs, the main solid gives an XY extent, and a height and wall
 * distance are taken from the layout area data or, failing that, from the family info and
 * GetDisToWall. These are written as H and WallMargin. All reads and writes go through
 * BaseCalculator helpers on the options object c.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.Linq;

namespace BriraLin.RAC.InitializationCalculators.JiChuCalculators
{
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IInitializationCalculator), ComponentType.ZhuangJi, "Hk")]
    public class ZhuangJiHkCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // The bracketed text is stored as one string value and is not parsed here.
            SetValue(c, "LJ", "(MIN,10000,100,600)");
            SetValue(c, "A", "40");
            SetValue(c, "B", "200");
            SetValue(c, "F", "50");
            SetValue(c, "K", "0");


            SetValue(c, "Hkyl", "0");
            SetValue(c, "AjccGd", "0");


            var host = c.Request.Base.Model.RevitModel.RevitModelAdapter as BriraLin.RvtWrapper.Core.DB.IElement;
            var param = host.get_Parameter("模数数量");
            // A missing parameter or a value of 0 skips every model-derived step. Only the
            // defaults above remain, and Mcs, H and WallMargin are not written.
            if (param != null && param.AsInteger() != 0)
            {
                int mcs = param.AsInteger();
                SetValue(c, "Mcs", mcs.ToString());

                SolidInfo solidInfo = GetAjMainSolidInfo(c);
                XYZ minXYZ = solidInfo.solidMin;
                XYZ maxXYZ = solidInfo.solidMax;

                // The X span is max.X plus the magnitude of min.X. For example, min.X -300 and
                // max.X 500 give 800; the Y span is built the same way.
                double totalLength = Math.Abs(maxXYZ.X + Math.Abs(minXYZ.X));
                double totalWidth = Math.Abs(maxXYZ.Y + Math.Abs(minXYZ.Y));


                double height = 0, thickness = 0;
                ThreePanel threePanel = this.GetLayoutAreaData(host);
                // This takes the nearer of the two side spaces, with LeftSpace negated. For
                // example, RightSpace 800 and LeftSpace -600 give 600.
                double wallDistance = Math.Min(threePanel.RightSpace, -threePanel.LeftSpace);//mm
                bool hasWall = false;
                if (threePanel.HasLayout)
                {
                    height = threePanel.LayoutHeight;
                    hasWall = true;
                }
                // Height falls back to the family when there is no layout or the layout reports
                // height 0. In the second case the panel's wall distance is kept, because
                // GetDisToWall replaces it only when no layout was found.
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
                    ProductInfo info = new ProductInfo(parent);
                    //foundation可以是坑的xy大于零件xy，并且在地坑的z高度之下
                    if (info.Overlap(height, totalLength, totalWidth))
                    {
                        if (height < thickness)
                        {
                            height += thickness;
                        }
                    }
                    else if (info.HeightOverlap)
                    {
                        if (height < thickness)
                        {
                            height += thickness;
                        }
                    }
                }
                // The height is written with at most two decimals. For example, 1234.567 becomes
                // "1234.57" and 1200 becomes "1200".
                base.SetValue(c, "H", height.ToString("0.##"));

                // This converts millimetres to metres rounded up to one decimal. For example, 1234
                // becomes 12.34 tenths, ceiling 13, written "1.3"; -250 becomes -2.5, ceiling -2,
                // written "-0.2".
                SetValue(c, "WallMargin", (Math.Ceiling(wallDistance / 1000 * 10) / 10).ToString("0.#"));
            }

            return BaseCalculator.CalculateSuccessReslut();
        }
    }
}
