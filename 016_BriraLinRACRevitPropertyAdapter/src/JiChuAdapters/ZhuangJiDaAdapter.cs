/*
 * Turns one element into a TranslateProperty for the Column export keyed "DA". COMMON_FUN_2
 * supplies the ComponentProp array, code and name. Ten parameters, FAMILYPARA_11 to FAMILYPARA_20,
 * are read, nine of them form the quantity, and r and s give the section size through
 * BoardHelper.getRectSecSize.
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Column, "DA")]
    public class ZhuangJiDaAdapter : ZhuangJiBaseAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        public TranslateProperty GetComponentProp(IElement f)
        {
            ComponentProp[] i;
            string o, p;
            double r,
             s, t, u, v, w, m, l, k, q,
                 ab;
            int y;
            COMMON_FUN_2(f, out i, out o, out p);
            r = f.GetParameterAsDouble(FAMILYPARA_11);
            s = f.GetParameterAsDouble(FAMILYPARA_12);
            t = f.GetParameterAsDouble(FAMILYPARA_13);
            u = f.GetParameterAsDouble(FAMILYPARA_14);
            v = f.GetParameterAsDouble(FAMILYPARA_15);
            w = f.GetParameterAsDouble(FAMILYPARA_16);
            m = f.GetParameterAsDouble(FAMILYPARA_17);
            l = f.GetParameterAsDouble(FAMILYPARA_18);
            k = f.GetParameterAsDouble(FAMILYPARA_19);
            q = f.GetParameterAsDouble(FAMILYPARA_20);
            // With l=0 only 2*(r*s + t*u + 2*v*w) remains; e.g. r=2, s=3, t=1, u=1, v=1, w=2 gives
            // 2*(6+1+4)=22, which is rounded to four decimals and then scaled to ab=2.2e-5.
            ab = 1e-6 * Math.Round((2 * (r * s + t * u + 2 * (v * w + l * (s - w - 2 * (m - l - q))))), 4);
            // The comparison is exact, so anything but zero, negatives included, sets y to 1, and
            // SingleQuantity equals ab or zero.
            y = ab == 0.0? 0 : 1;

            // k feeds MaxGapSize and AdjustHeight, and w, which is already in the quantity, also
            // goes into Length after ConvertToMillimeter.
            return new TranslateProperty(i)
            {
                Code = o,
                Name = p,
                Quantity = y,
                SingleQuantity = ab * y,
                Length = PropertiesHelper.IntegralConvert(q, w.ConvertToMillimeter(), "长"),
                Mark = StringCache.GetString(f.MarkInView),
                LocationLine = f.GetParameterAsString(ElePara.COLUMN_LOCATION_LINE),
                ConrDeepth = u.ConvertToMillimeter(),
                MaxGapSize = PropertiesHelper.SmallThanConvert(k, ""),
                AdjustHeight = PropertiesHelper.IntegralConvert(k, l, "高"),
                SectionSize = BoardHelper.getRectSecSize(r.ConvertToMillimeter(), s.ConvertToMillimeter()),
                ConrEtab = f.GetParameterAsString(ElePara.COLUMN_ADJUST_STAND)
            };
        }

        #endregion
    }
}
