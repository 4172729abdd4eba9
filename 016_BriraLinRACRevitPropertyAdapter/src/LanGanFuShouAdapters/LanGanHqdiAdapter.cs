/*
 * Builds at most one property entry for a Lan component exported under "HQDI". The key is the
 * first Gynasium member, in ascending value order, whose name is found in the GetValide result, or
 * which ends the raw product code starting within its first three characters. The text is the name
 * followed by the height, with no suffix. No match gives an empty result.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;

////////////////////////////
namespace BriraLin.RAC.RevitPropertyAdapter.LanGanFuShouAdapters
{
    /// <summary>
    /// 鍙栧疄浣揥鍥磋綍銆?
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Lan, "HQDI")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanHqdiAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 鑾峰彇灞炴?
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            string ProductCode = f.Ps_PRODUCT_CODE;
            string strCode = GetValide(ProductCode);
            // Convert.ToString formats the height once with the current culture, so a fractional
            // value could print with a comma as its decimal separator in some locales.
            string LanGanHeigth = Convert.ToString(GetLgHeigth(f));
            TranslateProperty hqdiProp = new TranslateProperty();
            foreach (Gynasium dType in (Gynasium[])Enum.GetValues(typeof(Gynasium)))
            {
                string dValue = Enum.GetName(typeof(Gynasium), dType);
                if (strCode.Contains(dValue))
                {
                    hqdiProp.add(dType, dValue + LanGanHeigth);
                    break;
                }
                //閫傞厤
                int i = ProductCode.IndexOf(dValue);
                // Raw-code test: for example, "ABHQDI" with HQDI gives index 2, and 2 + 4 = 6
                // equals the length.
                if (i >= 0 && i < 3 && ProductCode.Length == (i + dValue.Length))
                {
                    hqdiProp.add(dType, dValue + LanGanHeigth);
                    break;
                }
            }
            return hqdiProp;
        }
    }
}
