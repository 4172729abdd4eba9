/*
 * Builds one property entry for a FuShou element exported under "PBG". The entry is keyed by a
 * Gynasium member and its text comes from that name, or from CJK characters of the product code,
 * followed by heights from the base class. Names that parse to Pbg.PTB or PBC take only the
 * LgFsHeigth value. Other names also take the top height and a fixed suffix text.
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
    /// 鍙栧疄浣揥鍥磋绮寗銆?
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.FuShou, "PBG")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FuShouPbgAdapter : BasePropAdapter, IRevitPropertyAdapter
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
            TranslateProperty pbgProp = new TranslateProperty();
            // Members come in ascending order of underlying value. Every path in the body ends in
            // break, including both arms of the final if/else, so only the first member is ever
            // tested.
            foreach (Gynasium dType in (Gynasium[])Enum.GetValues(typeof(Gynasium)))
            {
                string pValue = Enum.GetName(typeof(Gynasium), dType);

                if (strCode.Contains(pValue))
                {
                    string strfs = ".0鏉?鍧楃粍瑁呭級鍗曢潰(铻洪偗b * h: 50mm * 1.0mm)";
                    // Enum.Parse looks up the Pbg member with the same name as the Gynasium
                    // member. A name missing from Pbg throws ArgumentException.
                    if ((Pbg)Enum.Parse(typeof(Pbg), dType.ToString(), false) == Pbg.PTB || (Pbg)Enum.Parse(typeof(Pbg), dType.ToString(), false) == Pbg.PBC)
                    {
                        // Example: name PTB with an LgFsHeigth of 900 gives "PTB900".
                        pbgProp.add(dType, pValue + LgFsHeitgh);
                    }
                    else
                    {
                        // Other names use the top height plus the suffix. For example, a top
                        // height of 200 gives the name, then 200, then the suffix.
                        pbgProp.add(dType, pValue + LgTopFsHeigth + strfs);
                    }
                    break;
                }

                // Raw-code fallback: the name must start at index 0 to 2 and end the code. "XPBC"
                // with PBC gives index 1, and 1 + 3 = 4 equals the length.
                int i = ProductCode.IndexOf(pValue);
                //婊$敓锲囬埐澶熸娊petc 缪滀褪鍏叺hd.璋蜂惧茶塒婢ч帥鐙风泩鍧撻顿绉撻柌鍌ゆ儶鍒ㄢ摏鎸㈤紙绉夯
                if (i >= 0 && i < 3 && ProductCode.Length == (i + pValue.Length))
                {
                    string strfs = ".0鏉?鍧楃粍瑁呭級鍗曢潰(铻洪偗b * h: 50mm * 1.0mm)";
                    if ((Pbg)Enum.Parse(typeof(Pbg), dType.ToString(), false) == Pbg.PTB || (Pbg)Enum.Parse(typeof(Pbg), dType.ToString(), false) == Pbg.PBC)
                    {
                        pbgProp.add(dType, pValue + LgFsHeitgh);
                    }
                    else
                    {
                        pbgProp.add(dType, pValue + LgTopFsHeigth + strfs);
                    }
                    break;
                }

                //鍓嶉潰鐨勬潯浠舵暟閲忛渶瑕佸皬浜庣瓑浜庡悗闱㈢殑锛師Ps_CODEENUM锛?
                if (pValue.Length <= f.Ps_PRODUCT_CODE.Length)
                {
                    // Reached when neither match held. The guard only compares lengths, and the
                    // else arm builds the same text, so this path runs for any code.
                    string strfs = ".0鏉?鍧楃粍瑁呭級鍗曢潰(铻洪偗b * h: 50mm * 1.0mm)";
                    //鑾峰彇姹夊瓧
                    string strCodeTemp = f.Ps_PRODUCT_CODE.Remove(0,f.Ps_PRODUCT_CODE.IndexOf(DBConst._FUSHOU_PBG_CODE));
                    // Remove drops everything before the first DBConst._FUSHOU_PBG_CODE. The code
                    // must contain it, or IndexOf returns -1 and Remove throws
                    // ArgumentOutOfRangeException. The regex then deletes every run outside U+4E00
                    // to U+9FBB, keeping only those ideographs in their original order.
                    string strchinese = System.Text.RegularExpressions.Regex.Replace(strCodeTemp, @"[^\u4e00-\u9fbb]+", "");

                    if ((Pbg)Enum.Parse(typeof(Pbg), dType.ToString(), false) == Pbg.PTB || (Pbg)Enum.Parse(typeof(Pbg), dType.ToString(), false) == Pbg.PBC)
                    {
                        // PTB and PBC give "PBG", the kept characters, then the LgFsHeigth value.
                        pbgProp.add(dType, "PBG" + strchinese + LgFsHeitgh);
                    }
                    else
                    {
                        // The kept text appears twice. For kept text K, 900 and 200, the result is
                        // "PBGK900K200" followed by the suffix.
                        pbgProp.add(dType, "PBG" + strchinese + LgFsHeitgh + strchinese + LgTopFsHeigth + strfs);
                    }
                    break;
                }
                else
                {
                    // Taken when the name is longer than the code. It produces exactly the text of
                    // the arm above.
                    string strfs = ".0鏉?鍧楃粍瑁呭級鍗曢潰(铻洪偗b * h: 50mm * 1.0mm)";
                    //鑾峰彇姹夊瓧
                    string strCodeTemp = f.Ps_PRODUCT_CODE.Remove(0, f.Ps_PRODUCT_CODE.IndexOf(DBConst._FUSHOU_PBG_CODE));
                    string strchinese = System.Text.RegularExpressions.Regex.Replace(strCodeTemp, @"[^\u4e00-\u9fbb]+", "");

                    if ((Pbg)Enum.Parse(typeof(Pbg), dType.ToString(), false) == Pbg.PTB || (Pbg)Enum.Parse(typeof(Pbg), dType.ToString(), false) == Pbg.PBC)
                    {
                        pbgProp.add(dType, "PBG" + strchinese + LgFsHeitgh);
                    }
                    else
                    {
                        pbgProp.add(dType, "PBG" + strchinese + LgFsHeitgh + strchinese + LgTopFsHeigth + strfs);
                    }
                    break;
                }
            }
            // If Gynasium has any member, this holds exactly one entry, unless an exception was
            // thrown.
            return pbgProp;
        }
    }
}
