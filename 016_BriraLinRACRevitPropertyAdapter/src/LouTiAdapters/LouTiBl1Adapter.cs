/*
 * Sets an element's height or depth from its own 高度 entry, but computes its volume as the sum of
 * three cylinders read from sub-class property sets 1, 2 and 3. It then syncs two static values on
 * other adapters and maps the properties. The family's own height reaches only the height or depth
 * fields and the shared LouTiBhsAdapter.HeightDepth field; it plays no part in the volume. An
 * empty height leaves HeightDepth holding whatever an earlier call stored.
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LouTi, "BL1")]
    public class LouTiBl1Adapter : BasePropAdapter, IRevitPropertyAdapter
    {
        //	17-4-3_构件长宽高、底标高、顶标高、体积、底标高、顶标高、钢筋类型、钢筋直径、基础持力层持力层土质分类、回填土密实度值_s.docx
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
                    compProps[Name_Depth] = (0 - value).ToString();
                    // HeightDepth keeps the sign here, so -1500 stores -1.5 while the depth field
                    // gets "1500".
                    LouTiBhsAdapter.HeightDepth = value / 1000;
                }
            }
            else
            {
                compProps[Name_Height] = string.Empty;
            }
            // Each sub-class dictionary must hold numeric 高度 and 直径 entries. A missing key throws,
            // and an empty or non-numeric string makes Convert.ToDecimal throw, so one bad piece
            // aborts the whole call before any volume is stored.
            Dictionary<string, string> compbl1Props = GetComponentSubClassPropValueDictionary(f,1);
            decimal heightBl1 = System.Convert.ToDecimal(compbl1Props["高度"]) / 1000;
            decimal diameterBl1 = System.Convert.ToDecimal(compbl1Props["直径"])/1000;
            decimal volumeBl1 = heightBl1 * (decimal)System.Math.PI * (diameterBl1 / 2) * (diameterBl1 / 2);
            Dictionary<string, string> compbl2Props = GetComponentSubClassPropValueDictionary(f,2);
            decimal heightBl2 = System.Convert.ToDecimal(compbl2Props["高度"]) / 1000;
            decimal diameterBl2 = System.Convert.ToDecimal(compbl2Props["直径"]) / 1000;
            decimal volumeBl2 = heightBl2 * (decimal)System.Math.PI * (diameterBl2 / 2) * (diameterBl2 / 2);
            Dictionary<string, string> compbl3Props = GetComponentSubClassPropValueDictionary(f,3);
            decimal heightBl3 = System.Convert.ToDecimal(compbl3Props["高度"]) / 1000;
            decimal diameterBl3 = System.Convert.ToDecimal(compbl3Props["直径"]) / 1000;
            decimal volumeBl3 = heightBl3 * (decimal)System.Math.PI * (diameterBl3 / 2) * (diameterBl3 / 2);
            // For example, pieces of 1000×600, 800×400 and 500×300 give about 0.2827 + 0.1005 +
            // 0.0353 ≈ 0.4186.
            compProps[Name_Volume] = (volumeBl1 + volumeBl2 + volumeBl3).ToString();
            LouTiDibgAdapter.CallBack(f, LouTiDigdAdapter.HuiTianTuMiShiDu);
            LouTiDgdAdapter.CallBack(f, LouTiDgdAdapter.JiChiChiLiCengChiLiTuZhiFenLei);
            return mappingCompProps(compProps);
        }
    }
}
