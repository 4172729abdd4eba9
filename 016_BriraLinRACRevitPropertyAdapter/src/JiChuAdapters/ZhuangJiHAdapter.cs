/*
 * Turns one element into a TranslateProperty for the Column export keyed "H". COMMON_FUN_2
 * supplies the ComponentProp array, code and name. Ten parameters in the range FAMILYPARA_2 to
 * FAMILYPARA_13 are read, and only q, r, s and t enter the quantity. AdjustHeight is built with
 * the extra WrongType.IntegralPart argument.
 */
using BriraLin.RAC.Core.DB.Component.Types;
using System;
using System.Text;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Calculate;


namespace BriraLin.RAC.RevitPropertyAdapter.JiChuAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Column, "H")]
    public class ZhuangJiHAdapter : ZhuangJiBaseAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        public TranslateProperty GetComponentProp(IElement f)
        {
            ComponentProp[] i;
            string o, p;
            double q,
            r, s, t, u, v, n, m, l, k,
                 ac;
            int ab;
            COMMON_FUN_2(f, out i, out o, out p);
            q = f.GetParameterAsDouble(FAMILYPARA_2);
            r = f.GetParameterAsDouble(FAMILYPARA_3);
            s = f.GetParameterAsDouble(FAMILYPARA_4);
            t = f.GetParameterAsDouble(FAMILYPARA_5);
            u = f.GetParameterAsDouble(FAMILYPARA_6);
            v = f.GetParameterAsDouble(FAMILYPARA_7);
            n = f.GetParameterAsDouble(FAMILYPARA_10);
            m = f.GetParameterAsDouble(FAMILYPARA_11);
            l = f.GetParameterAsDouble(FAMILYPARA_12);
            k = f.GetParameterAsDouble(FAMILYPARA_13);
            // This is the product q*r minus four times s*t, with no doubling; e.g. q=10, r=10,
            // s=2, t=3 gives 100-24=76, so ac=7.6e-5, and if 4*s*t exceeds q*r the result is
            // negative.
            ac = (1e-6) * Math.Round(((q * r) - (s * t) * 4), 4);
            // This is an exact zero test, so a negative ac still gives a Quantity of 1.
            ab = ac == 0.0? 0 : 1;
            return new TranslateProperty(i)
            {
                Code = o,
                Name = p,
                Quantity = ab,
                SingleQuantity = ac * ab,
                Length = PropertiesHelper.IntegralConvert(k, u.ConvertToMillimeter(), "长"),
                Mark = StringCache.GetString(f.MarkInView),
                LocationLine = f.GetParameterAsString(ElePara.COLUMN_LOCATION_LINE),
                ConrDeepth = v.ConvertToMillimeter(),
                MaxGapSize = PropertiesHelper.SmallThanConvert(l, ""),
                AdjustHeight = PropertiesHelper.IntegralConvert(l, m, "高", WrongType.IntegralPart),
                SectionSize = BoardHelper.getRectSecSize(Convert.ToDouble(q.ConvertToMillimeter()), Convert.ToDouble(r.ConvertToMillimeter())),
                ConrEtab = f.GetParameterAsString(ElePara.COLUMN_ADJUST_STAND)
            };
        }

        #endregion
    }
}
