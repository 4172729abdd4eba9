/*
 * Reads an element's family properties and turns its 高度 and 直径 entries into a height or a depth, a
 * diameter and a cylinder volume π·h·(d/2)². The result is returned through mappingCompProps. The
 * scaled height and diameter are not kept in locals: they go into the static HeightDepth and
 * Diamete fields on LouTiBhsAdapter. Every adapter that reads or writes those fields shares them,
 * so the values from this call stay there after it returns.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.RevitPropertyAdapter.LouTiAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LouTi, "BBH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiBbhAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        //17-4-2_构件长宽高、底标高、顶标高、体积、钢筋类型、钢筋直径、基础持力层土质分类回填_s.docx
        public TranslateProperty GetComponentProp(IElement f)
        {
            List<PropDescriptorModel> returnProps = new List<PropDescriptorModel>();
            foreach (var item in NeedContentPropertys)
            {
                returnProps.Add((PropDescriptorModel)item.Clone());
            }
            Dictionary<string, string> compProps = GetPropertyFromFamily(f);
            decimal value = 0;
            // Indexing throws KeyNotFoundException if the family has no 高度 or 直径 entry, and an
            // entry that is present but not numeric makes Convert.ToDecimal throw.
            var height = compProps["高度"];
            var diameter = compProps["直径"];
            if (!string.IsNullOrEmpty(height))
            {
                value = System.Convert.ToDecimal(height);
                if (value >= 0)
                {
                    compProps[Name_Height] = height;
                    // Dividing by 1000 scales the entry, so 2500 gives 2.5.
                    LouTiBhsAdapter.HeightDepth = value / 1000;
                }
                else
                {
                    // A negative height is stored as a positive depth, e.g. -1500 becomes a depth
                    // of "1500". The shared value takes that positive depth, so the volume below
                    // is positive too.
                    compProps[Name_Depth] = (0 - value).ToString();
                    LouTiBhsAdapter.HeightDepth = (0 - value) / 1000;
                }
            }
            else
            {
                // An empty height stays empty. On this path HeightDepth is set to 0.
                compProps[Name_Height] = string.Empty;
                LouTiBhsAdapter.HeightDepth = 0;
            }
            if (!string.IsNullOrEmpty(diameter))
            {
                value = System.Convert.ToDecimal(diameter);
                compProps[Name_Diameter] = diameter;
                LouTiBhsAdapter.Diamete = value / 1000;
            }
            else
            {
                compProps[Name_Diameter] = "";
                LouTiBhsAdapter.Diamete = 0;
            }
            // Both shared fields are set on every path above, so this volume never depends on an
            // earlier call. For example, height 3000 and diameter 600 give 3 × π × 0.3 × 0.3 ≈
            // 0.848.
            decimal volume = LouTiBhsAdapter.HeightDepth * (decimal)System.Math.PI * (LouTiBhsAdapter.Diamete / 2) * (LouTiBhsAdapter.Diamete / 2);
            compProps[Name_Volume] = volume.ToString();
            return mappingCompProps(compProps);
        }
    }
}
