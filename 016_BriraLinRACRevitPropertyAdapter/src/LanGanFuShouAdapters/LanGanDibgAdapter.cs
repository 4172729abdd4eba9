/*
 * Builds at most one property entry for a Lan component exported under "DIBG". Gynasium names are
 * tested in ascending value order, first against the GetValide result and then against the raw
 * product code. The first match adds the name, the base class's height and a fixed suffix text. No
 * name gets a height adjustment, and no match leaves the result empty.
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
    /// 鍙栧疄浣揥鍥磋绮椼?
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Lan, "DIBG")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanDibgAdapter : BasePropAdapter, IRevitPropertyAdapter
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
            double LanGanHeigth = GetLgHeigth(f);
            TranslateProperty dibgProp = new TranslateProperty();
            foreach (Gynasium dType in (Gynasium[])Enum.GetValues(typeof(Gynasium)))
            {
                string dValue = Enum.GetName(typeof(Gynasium), dType);

                if (strCode.Contains(dValue))
                {
                    string strfs = ".0鏉?鍧楃粍瑁呭級鍗曢潰(铻洪偗b * h: 50mm * 1.0mm)";

                    dibgProp.add(dType, dValue + LanGanHeigth + strfs);
                    break;
                }

                //婊$敓锲囬埐澶熸娊edbg缪滀褪鍏叺ibg.璋蜂纯绶㈤珮鍏戜箖
                int i = ProductCode.IndexOf(dValue);
                // The name's first occurrence must begin at index 0, 1 or 2 and end the code. For
                // example, a 4-character name in a 6-character code must start at index 2.
                if (i >= 0 && i < 3 && ProductCode.Length == (i + dValue.Length))
                {
                    string strfs = ".0鏉?鍧楃粍瑁呭級鍗曢潰(铻洪偗b * h: 50mm * 1.0mm)";

                    dibgProp.add(dType, dValue + LanGanHeigth + strfs);
                    break;
                }
            }
            return dibgProp;
        }
    }
}
