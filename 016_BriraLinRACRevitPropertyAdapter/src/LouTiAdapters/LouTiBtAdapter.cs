/*
 * Stores an element's height or depth from its 高度 entry and fixes the shared
 * LouTiBhsAdapter.Diamete at 1. The volume comes from the parsed local value rather than from the
 * shared HeightDepth, and two static values on other adapters are synced before mapping. When the
 * height is empty, HeightDepth keeps whatever an earlier call left there.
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LouTi, "BT")]
    public class LouTiBtAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        //18-10-1_构件长宽高、底标高、顶标高、体积、基础持力层土持力层质分类回填_s.docx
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
                    // Depth is the absolute value. HeightDepth stays negative; the volume uses
                    // the absolute value.
                    LouTiBhsAdapter.HeightDepth = value / 1000;
                }
            }
            else
            {
                // An empty height gives a zero volume.
                compProps[Name_Height] = string.Empty;
            }
            LouTiBhsAdapter.Diamete = 1;
            // Math.Abs makes a depth positive before scaling, so -1200 gives 1.2 × π × 0.5 × 0.5 ≈
            // 0.942.
            decimal volume = System.Math.Abs(value) / 1000 * (decimal)System.Math.PI * (LouTiBhsAdapter.Diamete / 2) * (LouTiBhsAdapter.Diamete / 2);
            compProps[Name_Volume] = volume.ToString();
            // Copies LouTiDigdAdapter.HuiTianTuMiShiDu into LouTiDibgAdapter's field, and hands
            // LouTiDgdAdapter its own current value.
            LouTiDibgAdapter.CallBack(f, LouTiDigdAdapter.HuiTianTuMiShiDu);
            LouTiDgdAdapter.CallBack(f, LouTiDgdAdapter.JiChiChiLiCengChiLiTuZhiFenLei);
            return mappingCompProps(compProps);
        }
    }
}
