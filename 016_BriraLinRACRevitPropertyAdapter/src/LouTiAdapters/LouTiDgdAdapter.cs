/*
 * Computes a height or depth, a diameter and a cylinder volume for an element through the shared
 * LouTiBhsAdapter fields. The class owns the static JiChiChiLiCengChiLiTuZhiFenLei value that the
 * adapters pass through its CallBack. Both shared fields are reset to 0 when their entry is empty,
 * so the volume here depends only on this element. CallBack overwrites the static field, and each
 * call in these adapters passes the field's own current value, so the stored value stays what it
 * already was.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.RevitPropertyAdapter.LouTiAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LouTi, "DGD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiDgdAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        //18-02-01_构件长宽高、底标高、顶标高、体积、基础持力层持力层土质分类、回填土密实度值_s.docx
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
                    // A negative height is reported as a positive depth, e.g. -900 becomes "900".
                    // HeightDepth stores 0.9, so the volume is positive.
                    compProps[Name_Depth] = (0 - value).ToString();
                    LouTiBhsAdapter.HeightDepth = (0 - value) / 1000;
                }
            }
            else
            {
                // An empty height stays empty.
                // HeightDepth is reset to 0.
                LouTiBhsAdapter.HeightDepth = 0;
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
                // If the diameter is empty, Diamete is reset to 0.
                compProps[Name_Diameter] = "";
                LouTiBhsAdapter.Diamete = 0;
            }
            // For example, height -900 and diameter 1000 give 0.9 × π × 0.5 × 0.5 ≈ 0.707.
            decimal volume = LouTiBhsAdapter.HeightDepth * (decimal)System.Math.PI * (LouTiBhsAdapter.Diamete / 2) * (LouTiBhsAdapter.Diamete / 2);
            compProps[Name_Volume] = volume.ToString();
            LouTiDibgAdapter.CallBack(f, LouTiDigdAdapter.HuiTianTuMiShiDu);
            CallBack(f, LouTiDgdAdapter.JiChiChiLiCengChiLiTuZhiFenLei);
            return mappingCompProps(compProps);
        }
        /// <summary>
        /// Assigns i to the static field shared by all instances, so the last caller's value wins.
        /// </summary>
        internal static void CallBack(object f, double i)
        {
            JiChiChiLiCengChiLiTuZhiFenLei = i;
        }
        #region
        /// <summary>
        /// A static double that holds the value passed to CallBack. It is 0 until first assigned.
        /// </summary>
        internal static double JiChiChiLiCengChiLiTuZhiFenLei;
        #endregion
    }
}
