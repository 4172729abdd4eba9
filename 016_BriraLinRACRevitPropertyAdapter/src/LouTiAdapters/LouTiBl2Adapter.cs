/*
 * Sets an element's height or depth from its own 高度 entry and computes its volume as the sum of
 * two cylinders taken from sub-class property sets 1 and 2. It then syncs two static values on
 * other adapters before mapping. The family's own height feeds only the height or depth fields and
 * the shared LouTiBhsAdapter.HeightDepth field. That field keeps a negative sign for a depth and
 * is left unchanged when the height is empty.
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LouTi, "BL2")]
    public class LouTiBl2Adapter : BasePropAdapter, IRevitPropertyAdapter
    {
        //v15 6-2_构件长宽高、底标高、顶标高、体积、底标高、顶标高、钢筋类型、钢筋直径、基础持力层土质分类、回填土密实度.docx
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
                    LouTiBhsAdapter.HeightDepth = value / 1000;
                }
            }
            else
            {
                // An empty height stays empty.
                compProps[Name_Height] = string.Empty;
            }
            // GetComponentSubClassPropValueDictionary is asked for sets 1 and 2 in turn. Each set
            // needs numeric 高度 and 直径 entries, because a missing key or an empty string throws
            // before any volume is written.
            Dictionary<string, string> compbl1Props = GetComponentSubClassPropValueDictionary(f,1);
            decimal heightBl1 = System.Convert.ToDecimal(compbl1Props["高度"]) / 1000;
            decimal diameterBl1 = System.Convert.ToDecimal(compbl1Props["直径"])/1000;
            decimal volumeBl1 = heightBl1 * (decimal)System.Math.PI * (diameterBl1 / 2) * (diameterBl1 / 2);
            Dictionary<string, string> compbl2Props = GetComponentSubClassPropValueDictionary(f,2);
            decimal heightBl2 = System.Convert.ToDecimal(compbl2Props["高度"]) / 1000;
            decimal diameterBl2 = System.Convert.ToDecimal(compbl2Props["直径"]) / 1000;
            decimal volumeBl2 = heightBl2 * (decimal)System.Math.PI * (diameterBl2 / 2) * (diameterBl2 / 2);
            // For example, pieces of 1200×500 and 600×300 give 1.2·π·0.0625 ≈ 0.2356 plus
            // 0.6·π·0.0225 ≈ 0.0424, about 0.2780 in all.
            compProps[Name_Volume] = (volumeBl1 + volumeBl2).ToString();
            // LouTiDibgAdapter takes LouTiDigdAdapter's HuiTianTuMiShiDu, and the LouTiDgdAdapter
            // call passes that class its own field back.
            LouTiDibgAdapter.CallBack(f, LouTiDigdAdapter.HuiTianTuMiShiDu);
            LouTiDgdAdapter.CallBack(f, LouTiDgdAdapter.JiChiChiLiCengChiLiTuZhiFenLei);
            return mappingCompProps(compProps);
        }
    }
}
