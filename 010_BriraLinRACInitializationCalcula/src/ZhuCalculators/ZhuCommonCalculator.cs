/*
 * Computes vertical sizes for ZHU instances from looked-up property values and returns them as
 * doubles to the calculators that derive from this class. GetBanStandardHeight and GetZhuHzb are
 * the base values. GetZhu_DGD builds on them, GetZhuHzc builds on GetZhu_DGD, and GetZhuGlow calls
 * all of these, so one GetZhuGlow call repeats the same lookups several times. The methods pick
 * their source the same way: when the BIAO_ZHUN_CENG_GAO_ACTION value for the ban type formats as
 * "1", values are read under the ban type code, otherwise under the code of the root instance
 * found from _domain and _currentInstance.
 */
using System;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    public partial class ZhuCommonCalculator : BaseCalculator
    {
        /// <summary>
        /// Subtracts GetBanThickness() from a base height, which is GetBanStandardHeight() when the
        /// ban type is MagicString.QIANG and GetQiangHeight() otherwise; for example, a base of 2.9
        /// and a thickness of 0.12 give 2.78.
        /// </summary>
        protected double GetZhuHzb() 
        {
            double bzwz;
            if (this.GetBanType() == MagicString.QIANG)
            {
                bzwz = GetBanStandardHeight();
            }
            else
            {
                bzwz = this.GetQiangHeight();
            }

            double hzb = this.GetBanThickness();

            return bzwz - hzb;
        }

        /// <summary>
        /// Appends the action flag, then a BIAO_ZHUN_CENG_GAO value and ZHU_SHEN_FU to one
        /// MultipleResult, and converts the accumulated FormattedValue with NumberConvert.
        /// </summary>
        protected double GetBanStandardHeight()
        {
            string banType = this.GetBanType();

            MultipleResult res = new MultipleResult();

            res.AppendResult(this.GetNullableValueByAction(0, banType, MagicResourceCodePart.BIAO_ZHUN_CENG_GAO_ACTION));

            // The test runs while res holds only the action result, so it checks that flag alone;
            // later appends change what FormattedValue gives.
            if (res.FormattedValue == "1")
            {
                res.AppendResult(this.GetNullableValue(banType, MagicResourceCodePart.BIAO_ZHUN_CENG_GAO));
                res.AppendResult(this.GetNullableValue(MagicResourceCodePart.ZHU_SHEN_FU));
            }
            else
            {
                // Any flag other than "1" takes BIAO_ZHUN_CENG_GAO from the component of the root
                // instance instead of from the ban type.
                ModelInstance rootInst = DomainUtil.FindRoot(this._domain, this._currentInstance);
                res.AppendResult(this.GetNullableValue(rootInst.GetComponent().Code, MagicResourceCodePart.BIAO_ZHUN_CENG_GAO));
                res.AppendResult(this.GetNullableValue(MagicResourceCodePart.ZHU_SHEN_FU));
            }
            return NumberConvert(res.FormattedValue);
        }

        /// <summary>
        /// Returns the standard height minus zhu_jysd when zhu_jysd tops hcsse by more than 0.001,
        /// otherwise (height + hcsse - GetZhuHzb()) * bcgxs - hcsse; for example, height 2.9, hcsse
        /// 0.12, GetZhuHzb 2.78 and bcgxs 1 give 0.24 - 0.12 = 0.12.
        /// </summary>
        protected double GetZhuHzc(ModelInstance inst, bool isExpectZero) 
        {
            MultipleResult res = new MultipleResult();
            string banType = this.GetBanType();
            double hcsse;
            double floor_height = GetBanStandardHeight();

            res.AppendResult(this.GetNullableValueByAction(0, banType, MagicResourceCodePart.BIAO_ZHUN_CENG_GAO_ACTION));

            if (res.FormattedValue == "1")
            {
                hcsse = NumberConvert(this.GetNullableValue(banType, MagicResourceCodePart.HOU_DU).FormattedValue);
            }
            else
            {
                ModelInstance rootInst = DomainUtil.FindRoot(this._domain, this._currentInstance);
                hcsse = NumberConvert(this.GetNullableValue(rootInst.GetComponent().Code, MagicResourceCodePart.HOU_DU).FormattedValue);
            }
            double zhu_dgd = this.GetZhu_DGD(inst);
            // zhu_jysd keeps the GetZhu_DGD value only when it exceeds the instance component's
            // own HOU_DU by more than 0.001, and is 0 otherwise; 0 cannot pass the later test when
            // hcsse is not negative.
            double zhu_jysd = zhu_dgd > NumberConvert(this.GetNullableValue(inst.GetComponent().Code, MagicResourceCodePart.HOU_DU).FormattedValue) + 0.001 ? zhu_dgd : 0;
            // bcgxs always comes from the instance's own component, while hcsse follows the action
            // flag.
            double bcgxs = NumberConvert(this.GetNullableValue(inst.GetComponent().Code, MagicResourceCodePart.BIAN_ZHUN_CENG_GAO_MO_SUN_XISHU).FormattedValue);

            double bzcg = floor_height;

            Double hzc;

            // The 0.001 margin stops values that differ from hcsse only by rounding from taking
            // this branch.
            if (zhu_jysd > hcsse + 0.001)
            {
                //优化模数尺寸不为空
                //此时竖向模数长度 = 标准层高 - 优化模数尺寸
                hzc = bzcg - zhu_jysd;
            }
            else
            {
                //此时竖向模数长度 = （标准层高 + 板厚 - 扣帽高）×标准层高模数修正系数 - 板厚
                hzc = (bzcg + hcsse - GetZhuHzb()) * bcgxs - hcsse;
            }
            return hzc;
        }

        /// <summary>
        /// Produces the height in one of three ways: from zhu_jysd when it tops hcsse by more than
        /// 0.001, from a formula with a floor of 2.28 when the standard height minus GetZhuHzb() is
        /// below 2.31, and from GetZhuHzc otherwise.
        /// </summary>
        protected double GetZhuGlow(ModelInstance inst, bool isExpectZero) 
        {
            MultipleResult res = new MultipleResult();
            string banType = this.GetBanType();
            double hcsse;
            double floor_height = GetBanStandardHeight();

            res.AppendResult(this.GetNullableValueByAction(0, banType, MagicResourceCodePart.BIAO_ZHUN_CENG_GAO_ACTION));

            if (res.FormattedValue == "1")
            {
                hcsse = NumberConvert(this.GetNullableValue(banType, MagicResourceCodePart.HOU_DU).FormattedValue);
            }
            else
            {
                ModelInstance rootInst = DomainUtil.FindRoot(this._domain, this._currentInstance);
                hcsse = NumberConvert(this.GetNullableValue(rootInst.GetComponent().Code, MagicResourceCodePart.HOU_DU).FormattedValue);
            }
            double zhu_dgd = this.GetZhu_DGD(inst);
            double zhu_jysd = zhu_dgd > NumberConvert(this.GetNullableValue(inst.GetComponent().Code, MagicResourceCodePart.HOU_DU).FormattedValue) + 0.001 ? zhu_dgd : 0;
            double bcgxs = NumberConvert(this.GetNullableValue(inst.GetComponent().Code, MagicResourceCodePart.BIAN_ZHUN_CENG_GAO_MO_SUN_XISHU).FormattedValue);

            double bzcg = floor_height;

            // GetZhuHzc repeats this method's lookups and its own GetZhu_DGD call, so hzc rests on
            // the same inputs as zhu_jysd and bcgxs here.
            double hzc = this.GetZhuHzc(inst, false);

            Double glow;

            //如果优化模数尺寸不为空，则恒为优化模数尺寸
            if (zhu_jysd > hcsse + 0.001)
            {
                // A zhu_jysd less than 0.3 above hcsse loses 0.1: zhu_jysd 0.35 with hcsse 0.12
                // differs by 0.23 and gives 0.25, while 0.5 differs by 0.38 and is returned
                // unchanged.
                if (zhu_jysd - hcsse < 0.3)
                {
                    glow = zhu_jysd - 0.1;
                    return glow;
                }
                else
                {
                    glow = zhu_jysd;
                    return glow;
                }
            }

            // Example: height 2.9 and GetZhuHzb 2.78 leave 0.12, below 2.31, so with bcgxs 1 and
            // hcsse 0.12 glow is 2.871 - 2.9 = -0.029, which the floor raises to 2.28.
            if ((bzcg - this.GetZhuHzb()) < 2.31)
            {
                //当标准层高-扣帽厚度小于2310时
                //此时主肢净高 = 标准层高 * 标准层高模数系数 - （扣帽高度 ＋ 板厚）
                glow = (bzcg - 0.029) * bcgxs - (this.GetZhuHzb() + hcsse);

                if (glow < 2.28)
                {
                    //当计算得到的“净高”小于2280时取值2280
                    glow = 2.28;
                }
            }
            else
            {
                //当标准层高-扣帽厚度大于等于2310时
                //此时主肢净高 = 竖向与水平交界面位置
                glow = hzc;
            }
            // Sets a result that equals 2.28000004, or whose string form is exactly that text, to
            // 2.28; other values near 2.28 pass through unchanged.
            if (glow.ToString() == "2.28000004"||glow==2.28000004)
            {
                glow = 2.28;
            }
            return glow;
        }

        /// <summary>
        /// For an instance IsCyclicQiang accepts, works from x = standard height + hcsse -
        /// GetZhuHzb() and x % bcgxs; for any other instance it returns standard height * bcgxs.
        /// </summary>
        protected double GetZhu_DGD(ModelInstance inst) 
        {
            MultipleResult res = new MultipleResult();

            string banType = this.GetBanType();

            double bzcg;

            double bcgxs = NumberConvert(this.GetNullableValue(inst.GetComponent().Code, MagicResourceCodePart.BIAN_ZHUN_CENG_GAO_MO_SUN_XISHU).FormattedValue);

            double hcsse;

            double floor_height = GetBanStandardHeight();
            res.AppendResult(this.GetNullableValueByAction(0, banType, MagicResourceCodePart.BIAO_ZHUN_CENG_GAO_ACTION));

            if (res.FormattedValue == "1")
            {
                bzcg = NumberConvert(this.GetNullableValue(banType, MagicResourceCodePart.BIAO_ZHUN_CENG_GAO).FormattedValue);
            }
            else
            {
                ModelInstance rootInst = DomainUtil.FindRoot(this._domain, this._currentInstance);
                bzcg = NumberConvert(this.GetNullableValue(rootInst.GetComponent().Code, MagicResourceCodePart.BIAO_ZHUN_CENG_GAO).FormattedValue);
            }
            // From here bzcg is the GetBanStandardHeight() value, while the flag still in res
            // chooses where hcsse comes from.
            bzcg = floor_height;

            double dgd;

            if (res.FormattedValue == "1")
            {
                hcsse = NumberConvert(this.GetNullableValue(banType,MagicResourceCodePart.HOU_DU).FormattedValue);
            }
            else
            {
                ModelInstance rootInst = DomainUtil.FindRoot(this._domain, this._currentInstance);
                hcsse = NumberConvert(this.GetNullableValue(rootInst.GetComponent().Code, MagicResourceCodePart.HOU_DU).FormattedValue);
            }

            if (IsCyclicQiang(inst))
            {
                // For positive operands the remainder is below bcgxs, so this catches remainders
                // within 0.001 of a full bcgxs: x 0.9999 with bcgxs 1 returns 0.9999, while x 0.24
                // goes to Operation. A zero bcgxs makes the remainder NaN, so the test fails and
                // Operation runs.
                if ((bzcg + hcsse - GetZhuHzb()) % (bcgxs) >= bcgxs - 0.001)
                {
                    // 此时单根杆最高处模数与竖向交界面模数不同步变化
                    dgd = (bzcg + hcsse - GetZhuHzb()) % (bcgxs);
                }
                else
                {
                    //单根杆最高处模数尺寸 = （标准层高 + 板厚 - 主肢帽头模数尺寸hzb） -｜
                    //（标准层高 + 板厚 - 主肢帽头模数尺寸hzb）％标准层高模数修正系数 × 标准层高模数修正系数 ｜
                    //- ｜ （标准层高 + 板厚 - 主肢帽头模数尺寸hzb）％标准层高模数修正系数 - 标准层高模数修正系数 ｜
                    //此时单根杆上端与墙体管线底面交点模数与单根杆最高处模数保持同步变化
                    dgd = Operation((bzcg + hcsse - GetZhuHzb()), bzcg + hcsse - GetZhuHzb(),
                        (bzcg + hcsse - GetZhuHzb()) % (bcgxs), (bzcg + hcsse - GetZhuHzb()) % (bcgxs));
                }
            }
            else
            {
                //单根杆最高处模数尺寸 = 标准层高 × 标准层高模数修正系数
                // 此时单根杆最高处模数与竖向交界面模数不同步变化
                dgd = bzcg * bcgxs;
            }
            return dgd;
        }

        /// <summary>
        /// With isExpectZero true it returns 0.0 without lookups. Otherwise it reads ZHU_PBH for
        /// the root instance and for inst, keeps the converted value only within 0 to 0.3
        /// inclusive, and falls back to GetDefaultValue(inst, MagicString.PBH); 0.2 is kept, while
        /// 0.35 or -0.1 gives the default.
        /// </summary>
        protected double GetZhuPbh(ModelInstance inst, bool isExpectZero) 
        {
            if (!isExpectZero)
            {
                MultipleResult res = new MultipleResult();
                res.AppendResult(this.GetNullableValue(DomainUtil.FindRoot(inst.GetDomain(), inst),
                    MagicResourceCodePart.ZHU_PBH));
                res.AppendResult(this.GetNullableValue(inst,
                    MagicResourceCodePart.ZHU_PBH));
                
                double zhupbh = NumberConvert(res.FormattedValue);
                if (zhupbh >= 0 && zhupbh <= 0.3)
                {
                    return zhupbh;
                }
                else
                {
                    return GetDefaultValue(inst,MagicString.PBH);
                }
                
            }
            else
            {
                return 0.0;
            }
        }

        /// <summary>
        /// A successful IS_CYCLIC lookup decides alone: true only if it formats as MagicString.YES.
        /// Failing that, an IS_CYCLIC_ACTION state of 0 gives false, and any other state counts
        /// only the instance whose IndexOf() is 0 as cyclic.
        /// </summary>
        protected bool IsCyclicQiang(ModelInstance inst)
        {
            MultipleResult res = new MultipleResult();
            res.AppendResult(this.GetNullableValue(inst,
                inst.GetComponent().Code, MagicResourceCodePart.IS_CYCLIC), false);

            IResult result = InterResultFactory.Create(res);

            int actionState = GetNullableValueByAction(inst,
                inst.GetComponent().Code,
                MagicResourceCodePart.IS_CYCLIC_ACTION);

            if (result.IsSuccess)
            {
                return result.FormattedValue == MagicString.YES;
            }
            else if (actionState == 0)
                return false;
            else
                return inst.IndexOf() == 0;
        }
    }
}
