/*
 * Computes a height or depth, a diameter and a cylinder volume for an element through the shared
 * LouTiBhsAdapter fields, resetting each to 0 when its entry is empty. The class owns a static
 * HuiTianTuMiShiDu that its CallBack overwrites. LouTiDigdAdapter also has a static field of that
 * name, and this class's copy is refreshed from it whenever any of these adapters computes
 * properties. The LouTiDgdAdapter value is passed through unchanged.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.RevitPropertyAdapter.LouTiAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LouTi, "DIBG")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiDibgAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        // 22-2-3_构件长宽高、底标高、顶标高、体积、钢筋直径、基础持力层持力层土质分类、回填土密实度值_S.docx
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
                    // A negative height becomes a positive depth string and a positive shared
                    // HeightDepth.
                    compProps[Name_Depth] = (0 - value).ToString();
                    LouTiBhsAdapter.HeightDepth = (0 - value) / 1000;
                }
            }
            else
            {
                // When the height is empty, HeightDepth is
                // set to 0.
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
                // An empty diameter resets the shared Diamete to 0.
                compProps[Name_Diameter] = "";
                LouTiBhsAdapter.Diamete = 0;
            }
            // For example, height 2400 and diameter 700 give 2.4 × π × 0.35 × 0.35 ≈ 0.924.
            decimal volume = LouTiBhsAdapter.HeightDepth * (decimal)System.Math.PI * (LouTiBhsAdapter.Diamete / 2) * (LouTiBhsAdapter.Diamete / 2);
            compProps[Name_Volume] = volume.ToString();
            // Pulls LouTiDigdAdapter.HuiTianTuMiShiDu into this class's field of the same name.
            // The two are separate statics.
            CallBack(f, LouTiDigdAdapter.HuiTianTuMiShiDu);
            LouTiDgdAdapter.CallBack(f, LouTiDgdAdapter.JiChiChiLiCengChiLiTuZhiFenLei);
            return mappingCompProps(compProps);
        }
        /// <summary>
        /// Overwrites the static field with i. The field is shared by every instance, so the last
        /// value written wins.
        /// </summary>
        internal static void CallBack(object f, double i)
        {
            HuiTianTuMiShiDu = i;
        }
        #region
        /// <summary>
        /// Starts at 0, like any static double, until CallBack assigns it.
        /// </summary>
        internal static double HuiTianTuMiShiDu;
        #endregion
    }
}
