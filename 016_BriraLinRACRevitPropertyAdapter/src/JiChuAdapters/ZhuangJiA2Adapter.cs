/*
 * Turns one element into a TranslateProperty for the Column export keyed "A2". After COMMON_FUN_2
 * fills the ComponentProp array, code and name, nine parameters in the range FAMILYPARA_15 to
 * FAMILYPARA_24 are read. u, q, r, s, t and k form the quantity, and ab, q and r give the section
 * size through BoardHelper.ConjugationStandardAgreement.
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Column, "A2")]
    public class ZhuangJiA2Adapter : ZhuangJiBaseAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        public TranslateProperty GetComponentProp(IElement f)
        {
            ComponentProp[] i;
            string o, p;
            double q,
                 r, s, t, u, ab, m, l, k,
                 y;
            int x;
            COMMON_FUN_2(f, out i, out o, out p);
            q = f.GetParameterAsDouble(FAMILYPARA_15);
            r = f.GetParameterAsDouble(FAMILYPARA_16);
            s = f.GetParameterAsDouble(FAMILYPARA_17);
            t = f.GetParameterAsDouble(FAMILYPARA_18);
            u = f.GetParameterAsDouble(FAMILYPARA_19);
            ab = f.GetParameterAsDouble(FAMILYPARA_22);
            m = f.GetParameterAsDouble(FAMILYPARA_23);
            l = f.GetParameterAsDouble(FAMILYPARA_24);
            k = f.GetParameterAsDouble(FAMILYPARA_20);
            // u multiplies the whole term, so u=0 forces Quantity to 0; e.g. u=1, q=10, s=2, r=3,
            // k=1, t=4 gives 2*(1*(6+2*1))=16, which is rounded to four decimals and then scaled
            // to 1.6e-5.
            y = 1e-6 * Math.Round((2 * (u * ((q - s - r + k) + 2 * (s + r - t)))), 4);
            // This is an exact zero test, so any nonzero value, negative ones too, counts as one.
            x = y == 0.0? 0 : 1;
            // m is shared by MaxGapSize and AdjustHeight, while u appears in the quantity and
            // also, after ConvertToMillimeter, as Length's second argument and as ConrDeepth.
            return new TranslateProperty(i)
            {
                Code = o,
                Name = p,
                Quantity = x,
                SingleQuantity = y * x,
                Length = PropertiesHelper.IntegralConvert(k, u.ConvertToMillimeter(), "长"),
                Mark = StringCache.GetString(f.MarkInView),
                LocationLine = f.GetParameterAsString(ElePara.COLUMN_LOCATION_LINE),
                ConrDeepth = u.ConvertToMillimeter(),
                MaxGapSize = PropertiesHelper.SmallThanConvert(m, ""),
                AdjustHeight = PropertiesHelper.IntegralConvert(m, q, "高"),
                SectionSize = BoardHelper.ConjugationStandardAgreement(ab.ConvertToMillimeter(), q.ConvertToMillimeter(), r.ConvertToMillimeter()),
                ConrEtab = f.GetParameterAsString(ElePara.COLUMN_ADJUST_STAND)
            };
        }

        #endregion
    }
}
