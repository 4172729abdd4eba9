/*
 * Computes a height or depth, a diameter and a cylinder volume for an element from its 高度 and 直径
 * entries. The class owns the two static fields HeightDepth and Diamete, which many adapters in
 * this folder write through LouTiBhsAdapter. Here a negative height is stored as a negative
 * HeightDepth, and the absolute value is taken only in the volume. Several other adapters store
 * the positive depth instead, so the sign left in HeightDepth depends on which adapter ran last.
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LouTi, "BHS")]
    public class LouTiBhsAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        //18-10-2_构件长宽高、底标高、顶标高、体积、钢筋类型、钢筋直径、基础持力层土质分类回填_S.docx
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
                    HeightDepth = value / 1000;
                }
                else
                {
                    // Depth is reported as the absolute value; HeightDepth stays negative, so
                    // the volume uses its absolute value.
                    compProps[Name_Depth] =(0-value).ToString();
                    HeightDepth = value / 1000;
                }
            }
            else
            {
                // If it is empty, HeightDepth is set to 0.
                compProps[Name_Height] = string.Empty;
                HeightDepth = 0;
            }
            if (!string.IsNullOrEmpty(diameter))
            {
                value = System.Convert.ToDecimal(diameter);
                compProps[Name_Diameter] = diameter;
                Diamete = value / 1000;
            }
            else
            {
                // Diamete is reset, so no earlier diameter affects the volume.
                compProps[Name_Diameter] = "";
                Diamete = 0;
            }
            // For example, height -1500 and diameter 800 give HeightDepth -1.5 and Diamete 0.8, so
            // the volume is 1.5 × π × 0.4 × 0.4 ≈ 0.754.
            decimal volume = System.Math.Abs(HeightDepth) * (decimal)System.Math.PI * (Diamete/2)*(Diamete/2);
            compProps[Name_Volume] = volume.ToString();
            return mappingCompProps(compProps);
        }
        #region
        /// <summary>
        /// Static, so one value is shared by every instance and every class that writes it, even
        /// though adapters are exported with NonShared creation. It holds the last height or depth
        /// divided by 1000.
        /// </summary>
        internal static decimal HeightDepth;

        /// <summary>
        /// Holds the last diameter divided by 1000 that any adapter wrote. LouTiBbkAdapter,
        /// LouTiBnAdapter and LouTiBtAdapter set it to 1.
        /// </summary>
        internal static decimal Diamete;
        #endregion
    }
}
