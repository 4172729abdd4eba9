/*
 * Builds at most one property entry for a FuShou element exported under "DGD". Gynasium member
 * names are tested against the code returned by GetValide and then against the raw product code,
 * and the first match adds an entry keyed by that member. Names that parse to Dgd.FSS or FSSK get
 * the height, raised by 120 when Qualifier agrees. Every other name gets the height followed by a
 * fixed suffix text. When nothing matches, the result is empty.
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.FuShou, "DGD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FuShouDgdAdapter : BasePropAdapter, IRevitPropertyAdapter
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
            Double LanGanHeigth = GetLgHeigth(f);
            Double LgTopFsHeigth = GetTopFsHeigth(f);
            Double LgFsHeitgh = GetLgFsHeigth(f);
            TranslateProperty dgdProp = new TranslateProperty();

            // Enum.GetValues lists members in ascending order of their underlying values, and each
            // match ends in break. If one name is contained in another, such as FSS inside FSSK,
            // the one listed first wins.
            foreach (Gynasium dType in (Gynasium[])Enum.GetValues(typeof(Gynasium)))
            {
                string dValue = Enum.GetName(typeof(Gynasium), dType);

                if (strCode.Contains(dValue))//寰楀埌瀹炰紞绫诲瀷鐨勫悕绉?
                {
                    string strfs = ".0鏉?鍧楃粍瑁呭級鍗曢潰(铻洪偗b * h: 50mm * 1.0mm)";

                    // Enum.Parse maps the Gynasium member to the Dgd member of the same name,
                    // case-sensitively. A name that Dgd lacks throws ArgumentException.
                    if ((Dgd)Enum.Parse(typeof(Dgd), dType.ToString(), false) == Dgd.FSS || (Dgd)Enum.Parse(typeof(Dgd), dType.ToString(), false) == Dgd.FSSK)
                    {
                        //灏唋h鍖呭洿楂樺害h锛婲H锛?Lg鍖呭洿楂樺害Lg锛婲H锛?zt鍖呭洿楂樺害zt锛婲H锛?zd鍖呭洿楂樺害zd锛屼綔涓哄弬鏁板拰+1gp锛屽苟浠ユ鏃惰繑鍥炵粨鏋?
                        //瀹舵棌楂樺害Lg锛婲H锛?寮傞澶?+涓存椂甯冨千珛鏉嗗淇弶case锛?
                        //濡傛灉RAC鍙傛暟涓?鍚?灏辨槸鏄捐閫変笂寮傞澶达紱骞舵槸閫変簡涓婂紓椤熷钩閰嶆椂鐨刢ase锛屾墿灞曞彇瀹愬唴瀹?
                        if (Qualifier(f, (Dgd)Enum.Parse(typeof(Dgd), dType.ToString(), false)))
                        {
                            // Example: a height of 1100 with Qualifier true becomes 1220, and a
                            // double of 1220 concatenates as "1220", as in "FSS1220".
                            LanGanHeigth += 120;
                        }
                    }

                    if ((Dgd)Enum.Parse(typeof(Dgd), dType.ToString(), false) == Dgd.FSS || (Dgd)Enum.Parse(typeof(Dgd), dType.ToString(), false) == Dgd.FSSK)
                    {
                        dgdProp.add(dType, dValue + LanGanHeigth);
                    }
                    else
                    {
                        dgdProp.add(dType, dValue + LanGanHeigth + strfs);
                    }
                    break;
                }

                // Raw-code fallback: the first occurrence of the name must start at index 0, 1 or
                // 2 and run to the end. "ABFSS" with FSS gives index 2, and 2 + 3 = 5 equals the
                // length, so it matches. "ABCFSS" gives index 3 and fails.
                int i = ProductCode.IndexOf(dValue);
                //婊$敓锲囬埐澶熸娊fsk.璋蜂纯绗ラ穾铏娊
                if (i >= 0 && i < 3 && ProductCode.Length == (i + dValue.Length))
                {
                    string strfs = ".0鏉?鍧楃粍瑁呭級鍗曢潰(铻洪偗b * h: 50mm * 1.0mm)";

                    // Same rules as the first branch, including the 120 raise for FSS and FSSK.
                    if ((Dgd)Enum.Parse(typeof(Dgd), dType.ToString(), false) == Dgd.FSS || (Dgd)Enum.Parse(typeof(Dgd), dType.ToString(), false) == Dgd.FSSK)
                    {
                        //灏唋h鍖呭洿楂樺害h锛婲H锛?Lg鍖呭洿楂樺害Lg锛婲H锛?zt鍖呭洿楂樺害zt锛婲H锛?zd鍖呭洿楂樺害zd锛屼綔涓哄弬鏁板拰+1gp锛屽苟浠ユ鏃惰繑鍥炵粨鏋?
                        //瀹舵棌楂樺害Lg锛婲H锛?寮傞澶?+涓存椂甯冨千珛鏉嗗淇弶case锛?
                        //濡傛灉RAC鍙傛暟涓?鍚?灏辨槸鏄捐閫変笂寮傞澶达紱骞舵槸閫変簡涓婂紓椤熷钩閰嶆椂鐨刢ase锛屾墿灞曞彇瀹愬唴瀹?
                        if (Qualifier(f, (Dgd)Enum.Parse(typeof(Dgd), dType.ToString(), false)))
                        {
                            LanGanHeigth += 120;
                        }
                    }

                    if ((Dgd)Enum.Parse(typeof(Dgd), dType.ToString(), false) == Dgd.FSS || (Dgd)Enum.Parse(typeof(Dgd), dType.ToString(), false) == Dgd.FSSK)
                    {
                        dgdProp.add(dType, dValue + LanGanHeigth);
                    }
                    else
                    {
                        dgdProp.add(dType, dValue + LanGanHeigth + strfs);
                    }
                    break;
                }
            }
            // Empty when neither test matched any name.
            return dgdProp;
        }
    }
}
