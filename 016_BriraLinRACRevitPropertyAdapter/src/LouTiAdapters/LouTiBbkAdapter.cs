/*
 * Converts an element's 高度 entry into a height or a positive depth. It computes the volume as a
 * cylinder with a fixed diameter of 1, then syncs two static values kept on other adapters before
 * mapping the properties. The height passes through the shared LouTiBhsAdapter.HeightDepth field.
 * This method also overwrites LouTiBhsAdapter.Diamete with 1, so any adapter that reads Diamete
 * afterwards sees 1 until some adapter writes it again.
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LouTi, "BBK")]
    public class LouTiBbkAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        //17-3_构件长宽高、底标高、顶标高、体积、基础持力层持力层土质分类、回填土密实度值_s.doc
        public TranslateProperty GetComponentProp( IElement f)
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
                    LouTiBhsAdapter.HeightDepth = value/1000;
                }
                else
                {
                    compProps[Name_Depth] = (0 - value).ToString();
                    // The depth is shown as positive, and so is the value used for the volume.
                    LouTiBhsAdapter.HeightDepth = (0 - value) / 1000;
                }
            }
            else
            {
                // An empty height stays empty and sets the shared
                // HeightDepth to zero.
                compProps[Name_Height] = string.Empty;
                LouTiBhsAdapter.HeightDepth = 0;
            }
            // With Diamete fixed at 1, the volume is HeightDepth × π × 0.25, so a height of 2000
            // gives 2 × π × 0.25 ≈ 1.571.
            LouTiBhsAdapter.Diamete = 1;
            decimal volume = LouTiBhsAdapter.HeightDepth * (decimal)System.Math.PI * (LouTiBhsAdapter.Diamete / 2) * (LouTiBhsAdapter.Diamete / 2);
            compProps[Name_Volume] = volume.ToString();
            // Copies the static LouTiDigdAdapter.HuiTianTuMiShiDu into LouTiDibgAdapter's field of
            // the same name. The next call hands LouTiDgdAdapter its own field, which leaves that
            // value as it was.
            LouTiDibgAdapter.CallBack(f, LouTiDigdAdapter.HuiTianTuMiShiDu);
            LouTiDgdAdapter.CallBack(f, LouTiDgdAdapter.JiChiChiLiCengChiLiTuZhiFenLei);
            return mappingCompProps(compProps);
        }
    }
}
