/*
 * Takes an element's height or depth from its own 高度 entry and builds its volume from three
 * stacked cylinders described by sub-class property sets 1, 2 and 3. It then copies and re-stores
 * two static values held on other adapters and maps the properties. The volume uses only the
 * sub-class pieces. The element's own height affects only the height or depth fields and the
 * shared LouTiBhsAdapter.HeightDepth field, which an empty height leaves at its earlier value.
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LouTi, "BL3")]
    public class LouTiBl3Adapter : BasePropAdapter, IRevitPropertyAdapter
    {
        //17-6-3_构件长宽高、底标高、顶标高、体积、底标高、顶标高、底标高、顶标高、钢筋类型、钢筋直径、基础持力层持力层土质分类、回填土密实度值_s.docx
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
                    // Negative heights keep their sign in HeightDepth, so -2000 stores -2 while
                    // the depth field shows "2000".
                    LouTiBhsAdapter.HeightDepth = value / 1000;
                }
            }
            else
            {
                // An empty height stays empty.
                compProps[Name_Height] = string.Empty;
            }
            // Sets 1, 2 and 3 are each read with the same two keys. A missing key, an empty string
            // or a non-numeric value throws, and nothing is written to the volume in that case.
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
            // For example, pieces of 1500×800, 1000×600 and 500×400 give 0.7540 + 0.2827 + 0.0628
            // ≈ 1.0996.
            compProps[Name_Volume] = (volumeBl1 + volumeBl2 + volumeBl3).ToString();
            LouTiDibgAdapter.CallBack(f, LouTiDigdAdapter.HuiTianTuMiShiDu);
            LouTiDgdAdapter.CallBack(f, LouTiDgdAdapter.JiChiChiLiCengChiLiTuZhiFenLei);
            return mappingCompProps(compProps);
        }
    }
}
