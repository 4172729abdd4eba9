/*
 * Turns one element into a TranslateProperty for the Column export keyed "KS". Its parameter
 * reads, quantity formula and property mapping match the adapter exported as "E" line for line. A
 * change to one therefore makes the two results diverge unless it is repeated in the other.
 * COMMON_FUN_2 supplies the ComponentProp array, code and name first.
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Column, "KS")]
    public class ZhuangJiKsAdapter : ZhuangJiBaseAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        public TranslateProperty GetComponentProp(IElement f)
        {
            ComponentProp[] i;
            string o, p;
            double q,
                 r, s, t, u, ab, m, l, k,
                 y, x, w;
            int v;
            COMMON_FUN_2(f, out i, out o, out p);
            q = f.GetParameterAsDouble(FAMILYPARA_5);
            r = f.GetParameterAsDouble(FAMILYPARA_6);
            s = f.GetParameterAsDouble(FAMILYPARA_7);
            t = f.GetParameterAsDouble(FAMILYPARA_8);
            u = f.GetParameterAsDouble(FAMILYPARA_9);
            ab = f.GetParameterAsDouble(FAMILYPARA_14);
            m = f.GetParameterAsDouble(FAMILYPARA_15);
            l = f.GetParameterAsDouble(FAMILYPARA_16);
            k = f.GetParameterAsDouble(FAMILYPARA_17);
            y = f.GetParameterAsDouble(FAMILYPARA_18);
            x = f.GetParameterAsDouble(FAMILYPARA_19);
            // r*(q - t - s + x + y) plus s*t is doubled, rounded to four decimals with midpoints
            // to even, then scaled by 1e-6; e.g. r=2, q=5, t=1, s=1, x=0, y=0 gives 2*(2*3 + 1) =
            // 14, so w=1.4e-5.
            w = 1e-6 * Math.Round((2 * (r * (q - t - s + x + y) + s * t)), 4);
            // This is an exact zero test: only w==0.0 gives 0, and any other value gives 1.
            v = w == 0.0? 0 : 1;
            // u feeds both MaxGapSize and AdjustHeight.
            return new TranslateProperty(i)
            {
                Code = o,
                Name = p,
                Quantity = v,
                SingleQuantity = w * v,
                Length = PropertiesHelper.IntegralConvert(x, r.ConvertToMillimeter(), "长"),
                Mark = StringCache.GetString(f.MarkInView),
                LocationLine = f.GetParameterAsString(ElePara.COLUMN_LOCATION_LINE),
                ConrDeepth = r.ConvertToMillimeter(),
                MaxGapSize = PropertiesHelper.SmallThanConvert(u, ""),
                AdjustHeight = PropertiesHelper.IntegralConvert(u, m, "高"),
                SectionSize = BoardHelper.getRectSecSize(ab.ConvertToMillimeter(), q.ConvertToMillimeter()),
                ConrEtab = f.GetParameterAsString(ElePara.COLUMN_ADJUST_STAND)
            };
        }

        #endregion
    }
}
