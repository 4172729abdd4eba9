/*
 * Adapter for ComponentType.YuZhiBan under the key "DGD", one instance per import.
 * GetComponentProp reads the element volume, stores element readings through Float125, loads an
 * ICSectionProperty from the element and copies its fields into the BanYZCellData of a fresh
 * TranslateProperty. Level then chooses the path: at 2, the static comparison outputs of
 * ICSectionProperty fill the Bctzfbd and report sections; otherwise the instance's user-calculated
 * values fill them. Finally seven Base fields are copied from the TranslateProperty that
 * GetProperties builds.
 */
using System.ComponentModel.Composition;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;


namespace BriraLin.RAC.RevitPropertyAdapter.BanAdapters
{
    /// <summary>
    /// 板预制适配器
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.YuZhiBan, "DGD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YuZhiBanDgdAdaptor : BanCommonAdapter, IRevitPropertyAdapter
    {
        #region 实现接口
        /// <summary>
        /// The object returned is translateProperty. Only Base fields are taken from the object
        /// that GetProperties returns.
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            BanDgdProperty BanDgdProperty = new BanDgdProperty(f);

            /// 混凝土总体积
            double hunningtuzz = PubFunc.UnitHelperCovertToDB(PubFunc.GetSumOfMaterialVolume(BanDgdProperty.Element), Autodesk.Revit.DB.UnitType.UT_Volume);
            // translateProperty is the single object filled through the rest of the method and
            // returned at the end.
            TranslateProperty translateProperty = new TranslateProperty();

            // Float125 runs first and writes slots of the inherited floatValue array, including
            // hunningtuzz at index 25.
            Float125(f, hunningtuzz);
 

            
            // The section object is new for each call. GetprodgclassesValue loads it from the
            // element, and every Is… field copied below comes from that load.
            ICSectionProperty isectionproerty = new ICSectionProperty();

            isectionproerty.GetprodgclassesValue(BanDgdProperty.Element);

            // bangd is never reassigned, so the GetProperties call at the end always receives 0.
            double bangd = 0;




            /// 板楼层构件信息－－－－－－－－－－－－－／

            translateProperty.BanbzJiaoliang.BanYZCellData.TXPPS = isectionproerty.Ispp.ToString();

            // Numeric section values such as Ish, Isb, Istr, Isbr, Isur, Islj, Issj and Ishjcs are
            // stored as ToString text. Istf, Isfz, IsPx, Isf, Isp1, Ispx, Issf and Isgp pass
            // through as they are.
            translateProperty.BanbzJiaoliang.BanYZCellData.TfApply1 = isectionproerty.Istf;
            translateProperty.BanbzJiaoliang.BanYZCellData.TjdRebarProperty = isectionproerty.Isfz;
            translateProperty.BanbzJiaoliang.BanYZCellData.TsExplain = isectionproerty.Ish.ToString();
            translateProperty.BanbzJiaoliang.BanYZCellData.TsValue = isectionproerty.Isb.ToString();
            translateProperty.BanbzJiaoliang.BanYZCellData.TsTupCom = isectionproerty.Istr.ToString();
            translateProperty.BanbzJiaoliang.BanYZCellData.TsDownCom = isectionproerty.Isbr.ToString();
            translateProperty.BanbzJiaoliang.BanYZCellData.TsTorsionalCom = isectionproerty.Isur.ToString();
            translateProperty.BanbzJiaoliang.BanYZCellData.TsPXFlag = isectionproerty.IsPx;
            translateProperty.BanbzJiaoliang.BanYZCellData.TsLJ = isectionproerty.Islj.ToString();
            translateProperty.BanbzJiaoliang.BanYZCellData.TsSpace = isectionproerty.Issj.ToString();
            // sbzhig equal to 100000000 becomes an empty string; any other value becomes its text,
            // so 250 gives "250".
            translateProperty.BanbzJiaoliang.BanYZCellData.TsFtdw = (isectionproerty.sbzhig == 100000000) ? "" : isectionproerty.sbzhig.ToString();
            // abzhig follows the same rule: 100000000 becomes "", anything else its text.
            translateProperty.BanbzJiaoliang.BanYZCellData.TsAcrane = (isectionproerty.abzhig == 100000000) ? "" : isectionproerty.abzhig.ToString();
            translateProperty.BanbzJiaoliang.BanYZCellData.TsIfblwg = isectionproerty.Isf;
            translateProperty.BanbzJiaoliang.BanYZCellData.TsBsm1nal = isectionproerty.Isp1;
            translateProperty.BanbzJiaoliang.BanYZCellData.TsHjcs = isectionproerty.Ishjcs.ToString();
            translateProperty.BanbzJiaoliang.BanYZCellData.TsPXDG = isectionproerty.Ispx;
            translateProperty.BanbzJiaoliang.BanYZCellData.TsSlewingInformation = isectionproerty.Issf;
            translateProperty.BanbzJiaoliang.BanYZCellData.TsDryingSlag = isectionproerty.Isgp;
            // IsGz equal to "" gives an empty unit. Any other value, null included, gives "t".
            translateProperty.BanbzJiaoliang.BanYZCellData.TsUnit = (isectionproerty.IsGz == "") ? "" : "t";

            // TsContumace and TsLG both receive Isauc.
            translateProperty.BanbzJiaoliang.BanYZCellData.TsContumace = isectionproerty.Isauc;
            translateProperty.BanbzJiaoliang.BanYZCellData.TsLG = isectionproerty.Isauc;
            translateProperty.BanbzJiaoliang.BanYZCellData.TsBXJJ = isectionproerty.Ishh;

            // TsDxefh repeats the sbzhig rule used for TsFtdw.
            translateProperty.BanbzJiaoliang.BanYZCellData.TsDxefh = (isectionproerty.sbzhig == 100000000) ? "" : isectionproerty.sbzhig.ToString();
            translateProperty.BanbzJiaoliang.BanYZCellData.TzcdBc = isectionproerty.Lyzk;
            translateProperty.BanbzJiaoliang.BanYZCellData.TzcbhCqd = isectionproerty.Lhxzzdg.ToString();
            translateProperty.BanbzJiaoliang.BanYZCellData.TxzylDczz = isectionproerty.Lfzqk;

            // Level 2 reads comparison strings from static ICSectionProperty methods. Any other
            // Level reads per-instance CalculateSusSectionProperty…ByUser values instead.
            if (this.Level == 2)  //报表数据
            {
                string AsusBd2;
                string AsusGp;
                string AsusCb;

                string AsusSUp;
                string AsusSDown;
                string AsusSumCb;

                // Both are static calls on the type, each returning three strings through out
                // parameters. They do not read isectionproerty.
                ICSectionProperty.ScomparisonDb(out AsusBd2, out AsusGp, out AsusCb);
                ICSectionProperty.ScomparisonCaled(out AsusSUp, out AsusSDown, out AsusSumCb);

                translateProperty.Bctzfbd.BanbzBd.CaledBd = AsusBd2;
                translateProperty.Bctzfbd.BanbzGJY.CaledGJY = AsusGp;
                translateProperty.Bctzfbd.BanbzCb.CaledCb = AsusCb;

                // Istfje and Isfje are static members and are copied on both paths.
                translateProperty.Bctzfbd.BanbzBd.Banbztsje = ICSectionProperty.Istfje;
                translateProperty.Biaojie.BanbzBd.xtfje = ICSectionProperty.Isfje;


                translateProperty.Bctzfbd.BanbzTopBd.CaledTopBd = AsusSUp;
                translateProperty.Bctzfbd.BanbzDownBd.CaledDownBd = AsusSDown;
                translateProperty.Bctzfbd.BanbzTurBd.CaledTurBd = AsusSumCb;



                translateProperty.Bctzfbd.BanbzGJY.Gjyjslyl = ICSectionProperty.Isbgp;
                translateProperty.Bctzfbd.BanbzCb.Cbjslyl = ICSectionProperty.Issap;


                ///配筋表
                translateProperty.Biaojie.JdRebar.jdrebar = ICSectionProperty.Ishj;








                translateProperty.Biaojie.BanbzBd.projectSpecification = isectionproerty.Isauc;




                // An empty Isauc fills both Result and Value for Zz, plus the 正确/错误 Value texts
                // for Bd, Cb, GJ and Vm. A non-empty Isauc blanks Zz and fills the OK/NG Result
                // fields for Bd, Cb, GJ and Vm instead.
                if (isectionproerty.Isauc == "")
                {
                    // Zz is OK/正确 only when Ish equals Isr; any difference gives NG/错误.
                    if ((isectionproerty.Ish == isectionproerty.Isr))
                    {
                        translateProperty.Baobiao.BanbzReportZz.BanReportResultZz = "OK";
                        translateProperty.Baobiao.BanbzReportZz.BanReportValueZz = "正确";
                    }
                    else
                    {
                        translateProperty.Baobiao.BanbzReportZz.BanReportResultZz = "NG";
                        translateProperty.Baobiao.BanbzReportZz.BanReportValueZz = "错误";
                    }

                    // Isauc is "" in this branch, so Bd reads 正确 only when Isar is also the empty
                    // string.
                    if ((isectionproerty.Isauc != isectionproerty.Isar))
                    {
                        translateProperty.Baobiao.BanbzReportBd.BanReportValueBd = "错误";
                    }
                    else
                    {
                        translateProperty.Baobiao.BanbzReportBd.BanReportValueBd = "正确";
                    }
                    if (isectionproerty.Ishh != isectionproerty.Ishar)
                    {
                        translateProperty.Baobiao.BanbzReportCb.BanReportValueCb = "错误";
                    }
                    else
                    {
                        translateProperty.Baobiao.BanbzReportCb.BanReportValueCb = "正确";
                    }
                    // The GJ row compares Islr with Islj, the same Islj that was copied into TsLJ
                    // above.
                    if (isectionproerty.Islr != isectionproerty.Islj)
                    {
                        translateProperty.Baobiao.BanbzReportGJ.BanReportValueGJ = "错误";
                    }
                    else
                    {
                        translateProperty.Baobiao.BanbzReportGJ.BanReportValueGJ = "正确";
                    }
                    if (ASsus.fBsppSpRef != fBsppSpCal)
                    {
                        translateProperty.Baobiao.BanbzReportVm.BanReportValueVm = "错误";
                    }
                    else
                    {
                        translateProperty.Baobiao.BanbzReportVm.BanReportValueVm = "正确";
                    }
                    }
                else
                {
                    // With a non-empty Isauc, the Zz row is blanked rather than judged.
                    translateProperty.Baobiao.BanbzReportZz.BanReportResultZz = "";
                    translateProperty.Baobiao.BanbzReportZz.BanReportValueZz = "";
                    // Any Isar that differs from the non-empty Isauc marks Bd as NG.
                    if ((isectionproerty.Isauc != isectionproerty.Isar))
                    {
                        translateProperty.Baobiao.BanbzReportBd.BanReportResultBd = "NG";
                    }
                    else
                    {
                        translateProperty.Baobiao.BanbzReportBd.BanReportResultBd = "OK";
                    }
                    if (isectionproerty.Ishh != isectionproerty.Ishar)
                    {
                        translateProperty.Baobiao.BanbzReportCb.BanReportResultCb = "NG";
                    }
                    else
                    {
                        translateProperty.Baobiao.BanbzReportCb.BanReportResultCb = "OK";
                    }
                    if (isectionproerty.Islr != isectionproerty.Islj)
                    {
                        translateProperty.Baobiao.BanbzReportGJ.BanReportResultGJ = "NG";
                    }
                    else
                    {
                        translateProperty.Baobiao.BanbzReportGJ.BanReportResultGJ = "OK";
                    }
                    if (ASsus.fBsppSpRef != fBsppSpCal)
                    {
                        translateProperty.Baobiao.BanbzReportVm.BanReportResultVm = "NG";
                    }
                    else
                    {
                        translateProperty.Baobiao.BanbzReportVm.BanReportResultVm = "OK";
                    }
                }

            }
            else   //输出数据（非报表）
            {
                // On the output path, CaledBd takes Isauc and CaledGJY takes Ishh directly,
                // replacing the comparison strings used at Level 2.
                translateProperty.Bctzfbd.BanbzBd.CaledBd = isectionproerty.Isauc;
                translateProperty.Bctzfbd.BanbzBd.Banbztsje = ICSectionProperty.Istfje;
                translateProperty.Biaojie.BanbzBd.xtfje = ICSectionProperty.Isfje;
                translateProperty.Bctzfbd.BanbzGJY.CaledGJY = isectionproerty.Ishh;


                // Top, Down and Tur take the values the user calculated on this section instance.
                translateProperty.Bctzfbd.BanbzTopBd.CaledTopBd = isectionproerty.CalculateSusSectionPropertyTopByUser;
                translateProperty.Bctzfbd.BanbzDownBd.CaledDownBd = isectionproerty.CalculateSusSectionPropertyDownByUser;
                translateProperty.Bctzfbd.BanbzTurBd.CaledTurBd = isectionproerty.CalculateSusSectionPropertyTurByUser;

                translateProperty.Bctzfbd.BanbzGJY.Gjyjslyl = ICSectionProperty.Isbgp;
                translateProperty.Bctzfbd.BanbzCb.Cbjslyl = ICSectionProperty.Issap;

                ///配筋表
                translateProperty.Biaojie.JdRebar.jdrebar = ICSectionProperty.Ishj;

                translateProperty.Biaojie.BanbzBd.projectSpecification = isectionproerty.Isauc;


                ///点击截面验算后，Excel表格里的验算结果和破坏形态对应错误了。 
                if (isectionproerty.Ishar == "")
                {
                    // An empty Ishar becomes "0" on the instance itself. The GetProperties call at
                    // the end therefore sees "0", not "".
                    isectionproerty.Ishar = "0";
                }
                // This is the same Ish-versus-Isr test as on the report path, here applied to
                // every element regardless of Isauc.
                if ((isectionproerty.Ish == isectionproerty.Isr))
                {

                    translateProperty.Baobiao.BanbzReportZz.BanReportResultZz = "OK";
                    translateProperty.Baobiao.BanbzReportZz.BanReportValueZz = "正确";
                }
                else
                {
                    translateProperty.Baobiao.BanbzReportZz.BanReportResultZz = "NG";
                    translateProperty.Baobiao.BanbzReportZz.BanReportValueZz = "错误";
                }
                if (ASsus.fBsppSpCal != fBsppSpRef)
                {
                    translateProperty.Baobiao.BanbzReportVm.BanReportValueVm = "错误";
                }
                else
                {
                    translateProperty.Baobiao.BanbzReportVm.BanReportValueVm = "正确";
                }

                // CalLabResVm overwrites the Vm Value just chosen, so the returned text is
                // CalLabResVm whatever the comparison gave.
                translateProperty.Baobiao.BanbzReportVm.BanReportValueVm = isectionproerty.CalLabResVm;
                
                translateProperty.Baobiao.BanbzReportAs.BanReportValueAs = isectionproerty.CalLabResAs;

                // A CalLabResNull… flag equal to "1" blanks both Result and Value of its row. Any
                // other value, null included, keeps what was set above.
                if (isectionproerty.CalLabResNullBd == "1")
                {
                    translateProperty.Baobiao.BanbzReportBd.BanReportResultBd = "";
                    translateProperty.Baobiao.BanbzReportBd.BanReportValueBd = "";
                }
                if (isectionproerty.CalLabResNullCb == "1")
                {
                    translateProperty.Baobiao.BanbzReportCb.BanReportResultCb = "";
                    translateProperty.Baobiao.BanbzReportCb.BanReportValueCb = "";
                }
                if (isectionproerty.CalLabResNullGJ == "1")
                {
                    translateProperty.Baobiao.BanbzReportGJ.BanReportResultGJ = "";
                    translateProperty.Baobiao.BanbzReportGJ.BanReportValueGJ = "";
                }
                // This check runs after the Zz test, so a flag of "1" clears whichever OK/NG
                // result that test produced.
                if (isectionproerty.CalLabResNullZZ == "1")
                {
                    translateProperty.Baobiao.BanbzReportZz.BanReportResultZz = "";
                    translateProperty.Baobiao.BanbzReportZz.BanReportValueZz = "";
                }
            }



            // GetProperties runs last, after every edit to the section instance, and receives
            // bangd, which is 0.
            TranslateProperty TranslateProperty = isectionproerty.GetProperties(bangd);

            // Only SectionType, SectionSize, the two volumes and weights, and the two densities
            // are taken from the computed object.
            translateProperty.Base.SectionType = TranslateProperty.Base.SectionType;
            translateProperty.Base.SectionSize = TranslateProperty.Base.SectionSize;
            translateProperty.Base.ConcreateVol = TranslateProperty.Base.ConcreateVol;
            translateProperty.Base.ConcreateWeight = TranslateProperty.Base.ConcreateWeight;
            translateProperty.Base.SteelWeight = TranslateProperty.Base.SteelWeight;
            translateProperty.Base.ConcreteDensity = TranslateProperty.Base.ConcreteDensity;
            translateProperty.Base.SteelDensity = TranslateProperty.Base.SteelDensity;


            return translateProperty;
        }

        #endregion

        /// <summary>
        /// Fills slots 1–9, 25, 26, 28 and 31 of the inherited floatValue array; the other slots
        /// keep their previous contents. Slots 1–9 read the inherited Element, while the element
        /// argument is used only for the SysPropertyATTDefine lookups.
        /// </summary>
        private void Float125(IElement element, double hunningtuzz)
        {
            double floatValueTmp;

            floatValue[1] = Element.floatval("腋角高had1");
            floatValue[2] = Element.floatval("腋角高had2");
            floatValue[3] = Element.floatval("腋角高had3");
            floatValue[4] = Element.floatval("腋角高had4");
            floatValue[5] = Element.floatval("腋角高had5");

            // The flag is kept only as 0, 1 or 2. Any other reading, for example 3 or 1.5, is
            // stored as 0.
            floatValueTmp = Element.floatval("是否截面验算");
            if (floatValueTmp == 0)
                floatValue[6] = 0;
            else if (floatValueTmp == 1)
                floatValue[6] = 1;
            else if (floatValueTmp == 2)
                floatValue[6] = 2;
            else
                floatValue[6] = 0;

            floatValue[7] = Element.floatval("楼层内构件类型");
            floatValue[8] = Element.floatval("截面高h");
            floatValue[9] = Element.floatval("截面宽b");
            // Slot 25 holds the volume passed in by the caller, not a value read from the element.
            floatValue[25] = hunningtuzz;

            floatValue[26] = SysPropertyATTDefine.GetPropVal(element, "ReportDateVersion"); //应用配置

            floatValue[28] = SysPropertyATTDefine.GetPropVal(element, "名称构件相对标咼"); //报表 构件顶高标高

            floatValue[31] = SysPropertyATTDefine.GetPropVal(element, "名称层叠合面标高"); //名称层叠合面标高 名称层
        }
    }
}
