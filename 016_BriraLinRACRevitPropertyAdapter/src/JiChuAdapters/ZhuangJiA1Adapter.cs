/*
 * Turns one element into a TranslateProperty for the Column export keyed "A1". The inherited
 * COMMON_FUN_2 first supplies the ComponentProp array, code and name. Ten numeric parameters are
 * then read, and six of them form a rounded, scaled quantity. The rest go through
 * ConvertToMillimeter, PropertiesHelper and BoardHelper into the text fields.
 */
using System;
using System.Text;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// NonShared makes MEF build a new instance for each import instead of reusing one.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Column, "A1")]
    public class ZhuangJiA1Adapter : ZhuangJiBaseAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        public TranslateProperty GetComponentProp(IElement f)
        {
            ComponentProp[] i;
            string o, p;
            double q,
            r, s, t, u, w, m, l, k, v,
                 ac;
            int ab;
            COMMON_FUN_2(f, out i, out o, out p);
            q = f.GetParameterAsDouble(FAMILYPARA_14);
            r = f.GetParameterAsDouble(FAMILYPARA_15);
            s = f.GetParameterAsDouble(FAMILYPARA_16);
            t = f.GetParameterAsDouble(FAMILYPARA_17);
            u = f.GetParameterAsDouble(FAMILYPARA_18);
            w = f.GetParameterAsDouble(FAMILYPARA_19);
            m = f.GetParameterAsDouble(FAMILYPARA_20);
            l = f.GetParameterAsDouble(FAMILYPARA_21);
            k = f.GetParameterAsDouble(FAMILYPARA_22);
            v = f.GetParameterAsDouble(FAMILYPARA_23);
            // The three products are summed and doubled, rounded to four decimals (midpoint to
            // even), then scaled by 1e-6; e.g. s=2, t=3, q=4, r=5, u=1, w=6 gives 2*(6+20+6)=64,
            // so ac=6.4e-5.
            ac = 1e-6 * Math.Round((2 * ((s * t) + (q * r) + (u * w))), 4);
            // Only a result that is exactly zero gives 0, and negatives give 1, so SingleQuantity
            // ends up as ac or zero.
            ab = ac == 0.0? 0 : 1;
            return new TranslateProperty(i)
            {
                Code = o,
                Name = p,
                Quantity = ab,
                SingleQuantity = ac * ab,
                Length = PropertiesHelper.IntegralConvert(v, r.ConvertToMillimeter(), "长"),
                Mark = StringCache.GetString(f.MarkInView),
                LocationLine = f.GetParameterAsString(ElePara.COLUMN_LOCATION_LINE),
                ConrDeepth = u.ConvertToMillimeter(),
                MaxGapSize = PropertiesHelper.SmallThanConvert(k, ""),
                AdjustHeight = PropertiesHelper.IntegralConvert(k, l, "高"),
                SectionSize = BoardHelper.getRectSecSize(q.ConvertToMillimeter(), t.ConvertToMillimeter()),
                ConrEtab = f.GetParameterAsString(ElePara.COLUMN_ADJUST_STAND)
            };
        }

        #endregion
    }
}
