/*
 * Turns one element into a TranslateProperty for the Column export keyed "DA1". COMMON_FUN_2
 * supplies the ComponentProp array, code and name. Nine parameters, FAMILYPARA_14 to
 * FAMILYPARA_22, are read. k, q, r, s, t, u, ab and m form the quantity, and r and s give the
 * section size through BoardHelper.getRectSecSize.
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Column, "DA1")]
    public class ZhuangJiDa1Adapter : ZhuangJiBaseAdapter, IRevitPropertyAdapter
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
            q = f.GetParameterAsDouble(FAMILYPARA_14);
            r = f.GetParameterAsDouble(FAMILYPARA_15);
            s = f.GetParameterAsDouble(FAMILYPARA_16);
            t = f.GetParameterAsDouble(FAMILYPARA_17);
            u = f.GetParameterAsDouble(FAMILYPARA_18);
            ab = f.GetParameterAsDouble(FAMILYPARA_19);
            m = f.GetParameterAsDouble(FAMILYPARA_20);
            l = f.GetParameterAsDouble(FAMILYPARA_21);
            k = f.GetParameterAsDouble(FAMILYPARA_22);
            // With k=0 the three k terms drop out, leaving 2*(r*s + t*u + 2*ab*m); e.g. r=1, s=2,
            // t=1, u=3, ab=2, m=1 gives 2*(2+3+4)=18, so y=1.8e-5 after rounding to four decimals.
            y = 1e-6 * Math.Round((2* (r * s + t * u + 2 * (ab * m + k * (q - s) - k * (ab - k - u) - k * (m - k - r - k)))), 4);
            // This is an exact zero test, so nonzero values of either sign give 1.
            x = y == 0.0? 0 : 1;
            // l drives both MaxGapSize and AdjustHeight, and m, which is also in the quantity,
            // supplies ConrDeepth.
            return new TranslateProperty(i)
            {
                Code = o,
                Name = p,
                Quantity = x,
                SingleQuantity = y * x,
                Length = PropertiesHelper.IntegralConvert(k, ab.ConvertToMillimeter(), "长"),
                Mark = StringCache.GetString(f.MarkInView),
                LocationLine = f.GetParameterAsString(ElePara.COLUMN_LOCATION_LINE),
                ConrDeepth = m.ConvertToMillimeter(),
                MaxGapSize = PropertiesHelper.SmallThanConvert(l, ""),
                AdjustHeight = PropertiesHelper.IntegralConvert(l, q, "高"),
                SectionSize = BoardHelper.getRectSecSize(r.ConvertToMillimeter(), s.ConvertToMillimeter()),
                ConrEtab = f.GetParameterAsString(ElePara.COLUMN_ADJUST_STAND)
            };
		}

		#endregion
	}
}
