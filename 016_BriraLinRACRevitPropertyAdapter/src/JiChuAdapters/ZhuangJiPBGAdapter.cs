/*
 * Turns one element into a TranslateProperty for the Column export keyed "PBG". Unlike the other
 * adapters here, it derives directly from BasePropAdapter, so COMMON_FUN_2 and the FAMILYPARA
 * members come through that base. Ten parameters, FAMILYPARA_22 to FAMILYPARA_24 and FAMILYPARA_27
 * to FAMILYPARA_33, are read. Seven of them form the quantity, and s with r give the section size
 * via BoardHelper.GetBoard_Shapes_4.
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Column, "PBG")]
    public class ZhuangJiPbgAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        public TranslateProperty GetComponentProp(IElement f)
        {
            ComponentProp[] i;
            string o, p;
            double q,
            r, s, x, y, z, u, t, v, w,
                 ab;
            int aa;
            COMMON_FUN_2(f, out i, out o, out p);
            q = f.GetParameterAsDouble(FAMILYPARA_22);
            r = f.GetParameterAsDouble(FAMILYPARA_23);
            s = f.GetParameterAsDouble(FAMILYPARA_24);
            x = f.GetParameterAsDouble(FAMILYPARA_27);
            y = f.GetParameterAsDouble(FAMILYPARA_28);
            z = f.GetParameterAsDouble(FAMILYPARA_29);
            u = f.GetParameterAsDouble(FAMILYPARA_30);
            t = f.GetParameterAsDouble(FAMILYPARA_31);
            v = f.GetParameterAsDouble(FAMILYPARA_32);
            w = f.GetParameterAsDouble(FAMILYPARA_33);
            // For example, r=2, s=3, v=1, w=2, x=4, y=1, z=2 gives 2*(6+2) + (4+1-3)*2 = 20, so
            // ab=2e-5 after rounding to four decimals, and when s exceeds x+y the second term
            // turns negative.
            ab = 1e-6 * Math.Round((2 * (r * s +
                v * w) + (x + y - s) * z), 4);
            // Only an ab of exactly zero gives 0, and the Convert.ToInt32 calls below return aa
            // unchanged because it is already an int.
            aa = ab == 0.0 ? 0 : 1;
            return new TranslateProperty(i)
            {
                Length = PropertiesHelper.IntegralConvert(z, w.ConvertToMillimeter(), "长"),
                Mark = StringCache.GetString(f.MarkInView),
                LocationLine = f.GetParameterAsString(ElePara.COLUMN_LOCATION_LINE),
                ConrDeepth = w.ConvertToMillimeter(),
                MaxGapSize = PropertiesHelper.SmallThanConvert(u, ""),
                AdjustHeight = PropertiesHelper.IntegralConvert(u, y, "高", WrongType.IntegralPart),
                SingleQuantity = ab * Convert.ToInt32(aa),
                SectionSize = BoardHelper.GetBoard_Shapes_4(s.ConvertToMillimeter(), r.ConvertToMillimeter()),
                Code = o,
                Name = p,
                Quantity = Convert.ToInt32(aa),
                ConrEtab = f.GetParameterAsString(ElePara.COLUMN_ADJUST_STAND)
            };
        }

        #endregion
    }
}
