/*
 * Records an element's height or depth from its 高度 entry and computes the volume as the total of
 * two cylinders from sub-class property sets 1 and 2. It then syncs two static values on other
 * adapters and maps the properties. The element's own height reaches only the height or depth
 * fields and the shared LouTiBhsAdapter.HeightDepth field. That field keeps its earlier value when
 * the height is empty.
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LouTi, "BN1")]
    public class LouTiBn1Adapter : BasePropAdapter, IRevitPropertyAdapter
    {
        //17-8-2_构件长宽高、底标高、顶标高、体积、底标高、顶标高、钢筋类型、钢筋直径、基础持力层持力层土质分类、回填土密实度值_s.docx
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
                    // The sign is kept in the shared field, so -700 stores -0.7 while the depth
                    // field gets "700".
                    LouTiBhsAdapter.HeightDepth = value / 1000;
                }
            }
            else
            {
                // An empty height stays empty.
                compProps[Name_Height] = string.Empty;
            }
            // Both sub-class sets need numeric 高度 and 直径 entries. A missing key or an empty or
            // non-numeric value throws before the volume is stored.
            Dictionary<string, string> compbl1Props = GetComponentSubClassPropValueDictionary(f,1);
            decimal heightBl1 = System.Convert.ToDecimal(compbl1Props["高度"]) / 1000;
            decimal diameterBl1 = System.Convert.ToDecimal(compbl1Props["直径"])/1000;
            decimal volumeBl1 = heightBl1 * (decimal)System.Math.PI * (diameterBl1 / 2) * (diameterBl1 / 2);
            Dictionary<string, string> compbl2Props = GetComponentSubClassPropValueDictionary(f,2);
            decimal heightBl2 = System.Convert.ToDecimal(compbl2Props["高度"]) / 1000;
            decimal diameterBl2 = System.Convert.ToDecimal(compbl2Props["直径"]) / 1000;
            decimal volumeBl2 = heightBl2 * (decimal)System.Math.PI * (diameterBl2 / 2) * (diameterBl2 / 2);
            // For example, pieces of 900×500 and 400×200 give 0.9·π·0.0625 ≈ 0.1767 plus
            // 0.4·π·0.01 ≈ 0.0126, about 0.1893 in all.
            compProps[Name_Volume] = (volumeBl1 + volumeBl2).ToString();
            LouTiDibgAdapter.CallBack(f, LouTiDigdAdapter.HuiTianTuMiShiDu);
            LouTiDgdAdapter.CallBack(f, LouTiDgdAdapter.JiChiChiLiCengChiLiTuZhiFenLei);
            return mappingCompProps(compProps);
        }
    }
}
