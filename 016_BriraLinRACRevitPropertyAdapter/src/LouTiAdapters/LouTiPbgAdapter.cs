/*
 * Reads an element's 直径 entry into its own static Diamete, divided by 1000. After the same two
 * static-value syncs the other adapters do, it maps the properties. LouTiDigdAdapter writes this
 * same field, so the value left there is the last diameter either adapter parsed.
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LouTi, "PBG")]
    public class LouTiPbgAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        //1-7钢筋直径、基础持力层持力层土质分类、回填土密实度值.docx
        public TranslateProperty GetComponentProp(IElement f)
        {
            List<PropDescriptorModel> returnProps = new List<PropDescriptorModel>();
            foreach (var item in NeedContentPropertys)
            {
                returnProps.Add((PropDescriptorModel)item.Clone());
            }
            Dictionary<string, string> compProps = GetPropertyFromFamily(f);
            decimal value = 0;
            var diameter = compProps["直径"];
            if (!string.IsNullOrEmpty(diameter))
            {
                value = System.Convert.ToDecimal(diameter);
                compProps[Name_Diameter] = diameter;
                LouTiPbgAdapter.Diamete = value / 1000;
            }
            else
            {
                // Empty input keeps the previous static Diamete.
                compProps[Name_Diameter] = "";
            }
            LouTiDibgAdapter.CallBack(f, LouTiDigdAdapter.HuiTianTuMiShiDu);
            LouTiDgdAdapter.CallBack(f, LouTiDgdAdapter.JiChiChiLiCengChiLiTuZhiFenLei);
            return mappingCompProps(compProps);
        }
        /// <summary>
        /// Convert.ToDecimal turns the double into a decimal. It throws OverflowException for NaN,
        /// infinities or magnitudes beyond decimal's range.
        /// </summary>
        internal static void CallBack(object f, double i)
        {
            Diamete = System.Convert.ToDecimal(i);
        }
        #region
        /// <summary>
        /// Static, so one diameter is shared by all instances and by LouTiDigdAdapter.
        /// </summary>
        internal static decimal Diamete;
        #endregion
    }
}
