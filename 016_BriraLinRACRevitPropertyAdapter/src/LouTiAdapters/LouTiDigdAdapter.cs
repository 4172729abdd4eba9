/*
 * Reads only an element's 直径 entry and writes the diameter divided by 1000 into
 * LouTiPbgAdapter.Diamete rather than the LouTiBhsAdapter field. It then syncs two static values
 * on other adapters before mapping the properties. It owns a HuiTianTuMiShiDu static separate from
 * LouTiDibgAdapter's, and LouTiDibgAdapter copies it on each of these adapters' calls.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.RevitPropertyAdapter.LouTiAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LouTi, "DIGD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiDigdAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        //	钢筋直径、基础持力层持力层土质分类、回填土密实度值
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
                // An empty diameter leaves LouTiPbgAdapter.Diamete holding whatever an earlier
                // call stored.
                compProps[Name_Diameter] = "";
            }
            LouTiDibgAdapter.CallBack(f, LouTiDigdAdapter.HuiTianTuMiShiDu);
            LouTiDgdAdapter.CallBack(f, LouTiDgdAdapter.JiChiChiLiCengChiLiTuZhiFenLei);
            return mappingCompProps(compProps);
        }
        /// <summary>
        /// Replaces the shared static value with i.
        /// </summary>
        internal static void CallBack(object f, double i)
        {
            HuiTianTuMiShiDu = i;
        }
        #region
        internal static double HuiTianTuMiShiDu;
        #endregion
    }
}
