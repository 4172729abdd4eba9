/*
 * Converts an element's 高度 entry into a height or positive depth and computes a volume as a
 * cylinder of diameter 1. It then syncs two static values on other adapters before mapping the
 * properties. Both shared LouTiBhsAdapter fields are set on every path, HeightDepth from the
 * height and Diamete to 1, so later readers of Diamete see 1.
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LouTi, "BN")]
    public class LouTiBnAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        //17-4-1_构件长宽高、底标高、顶标高、体积、基础持力层持力层土质分类、回填土密实度值_s.docx
        public TranslateProperty GetComponentProp(IElement f)
        {
            List<PropDescriptorModel> returnProps = new List<PropDescriptorModel>();
            foreach (var item in NeedContentPropertys)
            {
                returnProps.Add((PropDescriptorModel)item.Clone());
            }
            Dictionary<string, string> compProps = GetPropertyFromFamily(f);
            decimal value = 0;
            var height = compProps["高度"];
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
                    compProps[Name_Depth] = (0 - value).ToString();
                    // A negative height becomes a positive depth, and the stored HeightDepth and
                    // the volume use that positive depth.
                    LouTiBhsAdapter.HeightDepth = (0 - value) / 1000;
                }
            }
            else
            {
                // An empty height stays empty and sets the shared
                // HeightDepth to zero.
                compProps[Name_Height] = string.Empty;
                LouTiBhsAdapter.HeightDepth = 0;
            }
            // With the diameter fixed at 1 the radius is 0.5, so a height of -800 stores 0.8 and
            // gives 0.8 × π × 0.25 ≈ 0.628.
            LouTiBhsAdapter.Diamete = 1;
            decimal volume = LouTiBhsAdapter.HeightDepth * (decimal)System.Math.PI * (LouTiBhsAdapter.Diamete / 2) * (LouTiBhsAdapter.Diamete / 2);
            compProps[Name_Volume] = volume.ToString();
            // The LouTiDibgAdapter call copies LouTiDigdAdapter's HuiTianTuMiShiDu into its own
            // field, while LouTiDgdAdapter receives its own field's current value.
            LouTiDibgAdapter.CallBack(f, LouTiDigdAdapter.HuiTianTuMiShiDu);
            LouTiDgdAdapter.CallBack(f, LouTiDgdAdapter.JiChiChiLiCengChiLiTuZhiFenLei);
            return mappingCompProps(compProps);
        }
    }
}
