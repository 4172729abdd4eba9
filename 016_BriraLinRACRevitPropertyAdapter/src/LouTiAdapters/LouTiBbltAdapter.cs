/*
 * Turns an element's 高度 and 直径 entries into a height or a depth, a diameter and a cylinder volume.
 * The scaled values go into the static HeightDepth and Diamete fields on LouTiBhsAdapter, then two
 * static values on other adapters are synced and the result is mapped. Some adapters reset those
 * fields to 0; here an empty entry instead leaves the shared field holding whatever an earlier
 * call stored. The volume is then written as an empty string rather than computed.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.RevitPropertyAdapter.LouTiAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LouTi, "BBLT")]
    public class LouTiBbltAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        //中心楼存档故障.docx
        public TranslateProperty GetComponentProp( IElement f)
        {
            List<PropDescriptorModel> returnProps = new List<PropDescriptorModel>();
            foreach (var item in NeedContentPropertys)
            {
                returnProps.Add((PropDescriptorModel)item.Clone());
            }
            Dictionary<string, string> compProps = GetPropertyFromFamily(f);
            decimal value = 0;
            // Both keys must exist in the family dictionary: a missing key throws, and a
            // non-numeric value makes Convert.ToDecimal throw.
            var height = compProps["高度"];
            var diameter = compProps["直径"];
            if (!string.IsNullOrEmpty(height))
            {
                value = System.Convert.ToDecimal(height);
                if (value >= 0)
                {
                    compProps[Name_Height] = height;
                    LouTiBhsAdapter.HeightDepth = value / 1000;
                }
                else
                {
                    // A negative height becomes a positive depth, and HeightDepth takes that
                    // positive depth for the volume.
                    compProps[Name_Depth] = (0 - value).ToString();
                    LouTiBhsAdapter.HeightDepth = (0 - value) / 1000;
                }
            }
            else
            {
                // With an empty height, the volume is left empty.
                compProps[Name_Height] = string.Empty;
            }
            if (!string.IsNullOrEmpty(diameter))
            {
                value = System.Convert.ToDecimal(diameter);
                compProps[Name_Diameter] = diameter;
                LouTiBhsAdapter.Diamete = value / 1000;
            }
            else
            {
                // With an empty diameter, the volume is left empty.
                compProps[Name_Diameter] = "";
            }
            // This guard keeps earlier shared values out of the volume, because both fields have
            // been set by this call only when both entries are non-empty. For example, 1200 and
            // 500 give 1.2 × π × 0.25 × 0.25 ≈ 0.2356.
            if (!string.IsNullOrEmpty(height) && !string.IsNullOrEmpty(diameter))
            {
                decimal volume = LouTiBhsAdapter.HeightDepth * (decimal)System.Math.PI * (LouTiBhsAdapter.Diamete / 2) * (LouTiBhsAdapter.Diamete / 2);
                compProps[Name_Volume] = volume.ToString();
            }
            else
            {
                compProps[Name_Volume] = string.Empty;
            }
            // LouTiDibgAdapter receives LouTiDigdAdapter's HuiTianTuMiShiDu, and the
            // LouTiDgdAdapter call passes that class its own field.
            LouTiDibgAdapter.CallBack(f, LouTiDigdAdapter.HuiTianTuMiShiDu);
            LouTiDgdAdapter.CallBack(f, LouTiDgdAdapter.JiChiChiLiCengChiLiTuZhiFenLei);
            return mappingCompProps(compProps);
        }
    }
}
