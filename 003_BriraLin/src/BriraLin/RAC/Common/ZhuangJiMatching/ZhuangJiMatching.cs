/*
 * Classifies pile elements into ZhuangJiType names. A name-to-type map, built lazily, serves
 * direct lookups. When the element's profile-type string names no known type, the code compares
 * the element's quantity value with perimeter-times-length and area-times-length estimates. These
 * estimates come from the element's first curve and its section parameters, and the first estimate
 * that matches gives the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Common.ZhuangJiMatching;
using BriraLin.RAC.Common.SlabHatch;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Core.Utilities;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Common.ZhuangJiMatching
{
    public class ZhuangJiMatching
    {
        /// <summary>
        /// Built once, on first use, from ZhuangJiType.All. When two types share a Name, the first
        /// one keeps the key.
        /// </summary>
        private static Dictionary<string, ZhuangJiType> nameZhuangJiTypeDict = null;
        private static void InitNameZhuangJiTypeDict()
        {
            if (nameZhuangJiTypeDict == null)
            {
                nameZhuangJiTypeDict = new Dictionary<string, ZhuangJiType>();
                foreach (var vType in ZhuangJiType.All)
                {
                    if (nameZhuangJiTypeDict.ContainsKey(vType.Name))
                    { continue; }
                    nameZhuangJiTypeDict.Add(vType.Name, vType);
                }
            }
        }

        public static ZhuangJiType GetZhuangJiType(string name)
        {
            InitNameZhuangJiTypeDict();
            // A null name and an unknown name both return null rather than throwing.
            if (name != null && nameZhuangJiTypeDict.ContainsKey(name))
            {
                return nameZhuangJiTypeDict[name];
            }
            else
                return null;
        }

        // 获取桩基类型，有PileType(主键)则直接读取PileType值，
        // 没有则用CurveType或Profile第一个Curve长度判断
        public static string GetCommonZhuangJiType(IElement element)
        {
            ZhuangJiType pileType = null;
            // PROFILE_TYPE_ 值可能为null
            pileType = GetZhuangJiType(element.LookupParameterString(CommonParaNames.PROFILE_TYPE_));
            if (pileType != null)
            {
                return pileType.Name;
            }

            var curveLength = 0.0;
            // COMMON_CurveType_CH_0 值可能为null
            var curveType = element.LookupParameterString(CommonParaNames.COMMON_CurveType_CH_0);
            // Each branch accepts three spellings of the curve type. One group reads the first
            // curve's length through curve access and the other through the first curve editor, so
            // on these paths the element must implement ICurableProfile.
            if (curveType == "弧线" || curveType == "灁系" || curveType == "繸禬")
            {
                curveLength = (element as ICurableProfile).GetCurveAccess().GetCurve(0).GetLength();
            }
            else if (curveType == "线段" || curveType == "窒祿" || curveType == "癓潹")
            {
                curveLength = (element as ICurableProfile).GetCurveEditors().Item(0).GetCurve(0).GetLength();
            }
            else
            {
                // Any other curve type, including null, ends here with the normal type and skips
                // the quantity checks.
                return ZhuangJiType.PHZJNORMAL;
            }

            int iProfileType = element.LookupParameterInteger(CommonParaNames.PROFILE_TYPE_);
            double profilePerimeter = 1.0;
            // 根据横断面积计算截面周长

            // 机械压桩桩断面积有正有负, 预制层管桩断面积为正数, 故取绝对值
            switch (Math.Abs(iProfileType))
            {
                case (int)ShapeType.ProfilePhZjCir: // 取绝对值
                    // The perimeter is recovered from the section area. A circle of area π gives
                    // radius 1 and perimeter 2π ≈ 6.28, and a square of area 0.25 gives side 0.5
                    // and perimeter 2. The rectangle case uses twice the square value, which is 4
                    // for that area.
                    profilePerimeter = 2 * Math.PI * Math.Sqrt(Math.Abs(element.LookupParameterDouble(CommonParaNames.COMMON_ProfileSectionArea_CH_0) / Math.PI));
                    break;
                case (int)ShapeType.ProfilePhZjSq:
                    profilePerimeter = 4 * Math.Sqrt(Math.Abs(element.LookupParameterDouble(CommonParaNames.COMMON_ProfileSectionArea_CH_0)));
                    break;
                case (int)ShapeType.ProfilePhZjRe:
                    // 实测值是截面宽度和长度相差不多
                    profilePerimeter = 2 * 4 * Math.Sqrt(Math.Abs(element.LookupParameterDouble(CommonParaNames.COMMON_ProfileSectionArea_CH_0)));
                    break;
                default:
                    // An unmatched profile type sets the perimeter to 0 and the length to 1.
                    // diffCirSq then equals the absolute quantity, and the other two tests use a
                    // length of 1.
                    curveLength = 1;
                    profilePerimeter = 0;
                    break;
            }
            var diffCirSq = Math.Abs(profilePerimeter * curveLength - element.LookupParameterDouble(CommonParaNames.COMMON_FST_SQUREMETRE_ITEMNAME));
            var diffCirJiSq = Math.Abs(Math.PI * Math.Pow(element.LookupParameterDouble(CommonParaNames.STAKE_DIAMETER), 2) / 4 * curveLength - element.LookupParameterDouble(CommonParaNames.COMMON_FST_SQUREMETRE_ITEMNAME));
            var diffRec = Math.Abs(2 * (element.LookupParameterDouble(CommonParaNames.PROFILE_WIDTH_) + element.LookupParameterDouble(CommonParaNames.PROFILE_LENGTH_)) * curveLength - element.LookupParameterDouble(CommonParaNames.COMMON_FST_SQUREMETRE_ITEMNAME));

            // The tests run in order with a 0.05 tolerance, and the first hit wins. For example,
            // diameter 0.5 and length 10 give π·0.25/4·10 ≈ 1.96, so a quantity of 1.98 matches
            // the circular case unless the perimeter test matched first.
            if (diffCirSq < 0.05)
            {
                // 方桩截面周长 * 长度 = 工程量
                return ZhuangJiType.PHZJ_M_PR_SQ;
            }
            else if (diffCirJiSq < 0.05)
            {
                // 圆形截面积 * 长度 = 工程量
                return ZhuangJiType.PHZJ_M_PR_CIR;
            }
            else if (diffRec < 0.05)
            {
                // 矩形截面周长 * 长度 = 工程量
                return ZhuangJiType.PHZJ_M_PR_4;
            }
            else
            {
                // An empty string, not null, signals that no estimate matched.
                return "";
            }
        }


    }
}
