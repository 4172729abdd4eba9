/*
 * Turns one element into a TranslateProperty for the Column export keyed "B". COMMON_FUN_2
 * supplies the ComponentProp array, code and name. Ten parameters, FAMILYPARA_8 to FAMILYPARA_17,
 * are read, nine of them combine into the quantity, and r and t become the section string via
 * BoardHelper.GetL_Sec.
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
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Column, "B")]
    public class ZhuangJiBAdapter : ZhuangJiBaseAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        public TranslateProperty GetComponentProp(IElement f)
        {
            ComponentProp[] i;
            string o, p;
            double r,
            s, t, u, v, w, m, l, k, q,
                 ac;
            int ab;
            COMMON_FUN_2(f, out i, out o, out p);
            r = f.GetParameterAsDouble(FAMILYPARA_8);
            s = f.GetParameterAsDouble(FAMILYPARA_9);
            t = f.GetParameterAsDouble(FAMILYPARA_10);
            u = f.GetParameterAsDouble(FAMILYPARA_11);
            v = f.GetParameterAsDouble(FAMILYPARA_12);
            w = f.GetParameterAsDouble(FAMILYPARA_13);
            m = f.GetParameterAsDouble(FAMILYPARA_14);
            l = f.GetParameterAsDouble(FAMILYPARA_15);
            k = f.GetParameterAsDouble(FAMILYPARA_16);
            q = f.GetParameterAsDouble(FAMILYPARA_17);
            // Terms can cancel or go negative; e.g. r=3, s=2, t=1, u=1, v=4, w=1, m=1, l=1, q=1
            // gives 4*5 + 2*(1-4-1*(4-2-1)) = 20-8 = 12, so ac=1.2e-5 after rounding to four
            // decimals.
            ac = (1e-6) * Math.Round((4 * (r * s - t * u) + 2 * (t * u - v * w - l * (v - 2 * m - q))), 4);
            // Only an ac of exactly zero gives 0, so a negative ac still yields a Quantity of 1.
            ab = ac == 0.0? 0 : 1;
            // k goes to both MaxGapSize and AdjustHeight, and q and l are used both in the
            // quantity and here.
            return new TranslateProperty(i)
            {
                Code = o,
                Name = p,
                Quantity = ab,
                SingleQuantity = ac * ab,
                Length = PropertiesHelper.IntegralConvert(q, w.ConvertToMillimeter(), "长"),
                Mark = StringCache.GetString(f.MarkInView),
                LocationLine = f.GetParameterAsString(ElePara.COLUMN_LOCATION_LINE),
                ConrDeepth = u.ConvertToMillimeter(),
                MaxGapSize = PropertiesHelper.SmallThanConvert(k, ""),
                AdjustHeight = PropertiesHelper.IntegralConvert(k, l, "高"),
                SectionSize = BoardHelper.GetL_Sec(r.ConvertToMillimeter(), t.ConvertToMillimeter()),
                ConrEtab = f.GetParameterAsString(ElePara.COLUMN_ADJUST_STAND)
            };
        }

        #endregion
    }
}
