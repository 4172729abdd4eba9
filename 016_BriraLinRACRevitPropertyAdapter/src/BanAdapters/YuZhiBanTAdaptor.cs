/*
 * Adapter for ComponentType.YuZhiBan under the key "T", created per import. GetComponentProp
 * derives shanjiaoji, lijjmj and dbjbg from the slab thickness and shape size, fills an
 * ICSectionProperty and runs its comparison. A zero volume or a rectangular size with equal sides
 * returns early with default values. Otherwise a component object is calculated through PubFunc,
 * or only read back when the section data came from the report, and its results are copied into
 * banTProperty. A non-zero dbjbg adds a "CX02" calculation, and Level 2 logs section job state by
 * reflection before ReturnTranslateProperty builds the result.
 */
using System;
using System.ComponentModel.Composition;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.RevitPropertyAdapter.BanAdapters
{
    /// <summary>
    /// 板预制适配器
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.YuZhiBan, "T")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YuZhiBanTAdaptor : BanCommonAdapter, IRevitPropertyAdapter
    {
        #region 实现接口
        /// <summary>
        /// Both exits build the result through ReturnTranslateProperty. The longer exit also passes
        /// the bottom-plate texts and banTProperty.
        /// </summary>
        public  TranslateProperty GetComponentProp(IElement f)
        {
            BanTProperty banTProperty = new BanTProperty(f);

            /// 混凝土总体积--------------------------------------------------
            double hunningtuzz = PubFunc.UnitHelperCovertToDB(PubFunc.GetSumOfMaterialVolume(banTProperty.Element), Autodesk.Revit.DB.UnitType.UT_Volume);
            // shanjiaoji is assigned on both branches of the shape test below.
            double shanjiaoji = 0;
            // Float125 fills the inherited floatValue slots before the section object is loaded.
            Float125(f, hunningtuzz);

            // dbjbg drives the later branching: 0 selects the CX01 path and skips the CX02 step,
            // while any other value selects GetPostDBIFMInfo and adds CX02.
            int dbjbg = 0;
            // isgkgbm becomes true only for a rectangular size with two equal sides, and it forces
            // the early return.
            bool isgkgbm = false;
            // lijjmj starts as NaN. When neither size test sets it, every later Isr = hunningtuzz
            // / lijjmj is also NaN.
            double lijjmj = Double.NaN;
            double dbjbd = PubFunc.GetICPostbandengshengfangfa(banTProperty.Element);
            string sk = banTProperty.Shape.ShapeSize;
            // For a rectangular size, shanjiaoji comes from YzbsxF2 even when Ridbanbianchang
            // returns null. In that case lijjmj stays NaN and dbjbg stays 0.
            if (IsrectangleSize(sk))
            {
                int[] sklab = Ridbanbianchang(sk);
                if (sklab != null)
                {
                    // Example: sides 600 and 600 give lijjmj = YzbjjmjF(600, 600). Because the
                    // sides are equal, dbjbg comes from GetICPostbandiguanshengfangfa(element,
                    // 600) and isgkgbm is set.
                    lijjmj = ProOper.YzbjjmjF(sklab[0], sklab[1]);
                    if (sklab[0] == sklab[1])
                    {
                        dbjbg = PubFunc.GetICPostbandiguanshengfangfa(banTProperty.Element, sklab[0]);
                        isgkgbm = true;
                    }
                }
                shanjiaoji = ProOper.YzbsxF2(banTProperty.Banhd, sk);
            }
            else
            {
                // A non-rectangular size uses the thickness-only YzbsxF1. Unless the size is an
                // arc, dbjbg stays 0 and lijjmj stays NaN.
                shanjiaoji = ProOper.YzbsxF1(banTProperty.Banhd);
                if (IsArcSize(sk))
                {
                    // For an arc size, only the last '-'-separated segment is parsed. A size
                    // ending in "-300" gives dbjbg 300 and lijjmj = YzbjjmjF(300, 300).
                    string[] sklab = sk.Split('-');
                    string dmj = sklab[sklab.Length - 1];
                    dbjbg = StringHelper.TranslateStrNum(dmj);
                    lijjmj = ProOper.YzbjjmjF(dbjbg, dbjbg);
                }
            }

            ICSectionProperty isectionproerty = new ICSectionProperty();

            isectionproerty.GetprodgclassesValue(banTProperty.Element);

            // bangd parses the whole ShapeSize, unlike the arc case, which parses only the last
            // segment.
            double bangd = StringHelper.TranslateStrNum(banTProperty.Shape.ShapeSize);


            // The section object is loaded with dbjbg and dbjbd, then with composite data, and
            // only then compared. That first comparison result is what the early return uses.
            isectionproerty.GetodbanyuzhiValue(banTProperty.Element, dbjbg, dbjbd);
            isectionproerty.GetodbanheziValue(banTProperty.Element);
            bool ScomparisonRetLab = isectionproerty.SComparison();



            // outStr stays empty and is used only as an argument to FillDefaultTranslateProperty.
            string outStr = "";
            ProperyComponet ComponentObj;
            ProperyMaterial MaterialObj;
            double GpTiJTmp = 0;

            if (hunningtuzz == 0 || isgkgbm == true) //材料为空或整体预制成品板
            {
                // Defaults are filled before ReturnTranslateProperty runs, and no component
                // calculation happens on this path.
                FillDefaultTranslateProperty(hunningtuzz,isgkgbm,outStr);

                return ReturnTranslateProperty(bangd, dbjbg, isectionproerty, ScomparisonRetLab);
            }
            else
            {

                // bjdmj and bjdbd stay empty unless the CX02 calculation succeeds.
                string bjdmj = "";
                string bjdbd = "";

                if (dbjbg == 0) //没有底板
                {
                    // The no-bottom case loads adapter info under the "CX01" key.
                    ComponentObj = PubFunc.GetPostDBIFmAdapterInfo(banTProperty.Element, "CX01");
                    // When the data did not come from the report, the component is recalculated
                    // and Save… stores its results. Otherwise the Get… methods read the existing
                    // results and SComparison is not rerun.
                    if (!PubFunc.CheckICAdapterInfoIsDataFromReport(isectionproerty))
                    {
                    
                            // CalculationParameters is a singleton. The CX02 step later reads
                            // MASTERBAR_DIAMETER_3 from that same instance.
                            CalculationParameters.GetInstance.LoadCalculationParameters();
                            // A false result skips the whole block, leaving banTProperty and
                            // ScomparisonRetLab as they were.
                            if (PubFunc.PubFunCaculate(ComponentObj) == true)
                            {


                                banTProperty.SaveJiaoLiangProInfo(ComponentObj);
                                banTProperty.SaveGangDingProInfo(ComponentObj);
                                // Isb and Ish are set on the section object from the stored bar
                                // diameter and the slab thickness before the comparison is rerun.
                                isectionproerty.Isb = jiaoLiangF(banTProperty.JiaoLiangpInfo.MasterbarDiameter);
                                isectionproerty.Ish = banTProperty.Banhd;

                                banTProperty.GetPublicProperty(ComponentObj);
                                /// 混凝土体积－－－－－－－－－－－－－－－－－－－－－－－－－／
                                banTProperty.GetHunNingTuZzForT(ComponentObj);
                                /// 混凝土体积－－－－－－－－－－－－－－－－－－－－－－－－－／
                                banTProperty.hunningtuzz = hunningtuzz;
                                banTProperty.shanjiaoji = shanjiaoji;
                                banTProperty.lijjmj = lijjmj;//临界界面面积
                                // Example: 0.36 / 0.9 gives Isr 0.4. hunningtuzz is non-zero here,
                                // so a lijjmj of 0 gives infinity and a NaN lijjmj gives NaN.
                                banTProperty.Isr = banTProperty.hunningtuzz / banTProperty.lijjmj;//界面剪应力 （ 混凝土总体积191114 / 临界界面面积191107)


                                // firstloadreBuildAdapter is set just before the second
                                // SComparison, whose result replaces the first one.
                                isectionproerty.firstloadreBuildAdapter = true;
                                 ScomparisonRetLab = isectionproerty.SComparison();

                

                                /// 叠合量------------------------------------------------------／
                                banTProperty.DieHeLiang(ComponentObj);

                            }
                    }
                    else
                    {
                         banTProperty.GetJiaoLiangProInfo(ComponentObj);
                        banTProperty.GetGangDing(ComponentObj);
                        isectionproerty.Isb = jiaoLiangF(banTProperty.JiaoLiangpInfo.MasterbarDiameter);
                        isectionproerty.Ish = banTProperty.Banhd;
                        banTProperty.GetPublicProperty(ComponentObj);
                        /// 混凝土体积－－－－－－－－－－－－－－－－－－－－－－－－－／
                        banTProperty.GetHunNingTuZzForT (ComponentObj);
                        /// 混凝土体积－－－－－－－－－－－－－－－－－－－－－－－－－／
                        banTProperty.hunningtuzz = hunningtuzz;
                        banTProperty.shanjiaoji = shanjiaoji;
                        banTProperty.lijjmj = lijjmj;//临界界面面积
                        banTProperty.Isr = banTProperty.hunningtuzz / banTProperty.lijjmj;//界面剪应力 （ 混凝土总体积191114 / 临界界面面积191107)



                        /// 叠合量------------------------------------------------------／
                        banTProperty.DieHeLiang(ComponentObj);
                    }


                    if (banTProperty.DxDDDHSJ.Value1and3 == false) //底部的单一直径锻钢筋肘（等于0）间隔大
                    {
                        banTProperty.DxDDDHSJ.Value = "0";
                    }
                }
                else // 有底板
                {

                    banTProperty.DxDDDHSJ.Value = "0"; //有底板时，直接写0

                    // The bottom-plate case loads through GetPostDBIFMInfo instead of the CX01
                    // key.
                    ComponentObj = PubFunc.GetPostDBIFMInfo(banTProperty.Element);
                    if (!PubFunc.CheckICAdapterInfoIsDataFromReport(isectionproerty))
                    {
                        CalculationParameters.GetInstance.LoadCalculationParameters();

                        // As in the no-bottom case, a false calculation skips the saves, the Isr
                        // update and the rerun comparison.
                        if (true == PubFunc.PubFunCaculate(ComponentObj))
                        {

                            banTProperty.SaveJiaoLiangProInfo(ComponentObj);
                            banTProperty.SaveGangDingProInfo(ComponentObj);
                            isectionproerty.Isb = jiaoLiangF(banTProperty.JiaoLiangpInfo.MasterbarDiameter);
                            isectionproerty.Ish = banTProperty.Banhd;

                            banTProperty.GetPublicProperty(ComponentObj);
                            /// 混凝土体积－－－－－－－－－－－－－－－－－－－－－－－－－／
                            banTProperty.GetHunNingTuZzForT(ComponentObj);
                                                     /// 混凝土体积－－－－－－－－－－－－－－－－－－－－－－－－－／
                        banTProperty.hunningtuzz = hunningtuzz;
                        banTProperty.shanjiaoji = shanjiaoji;
                        banTProperty.lijjmj = lijjmj;//临界界面面积
                        banTProperty.Isr = banTProperty.hunningtuzz / banTProperty.lijjmj;//界面剪应力 （ 混凝土总体积191114 / 临界界面面积191107)


                        isectionproerty.firstloadreBuildAdapter = true;
                         ScomparisonRetLab = isectionproerty.SComparison();

                            
                            /// 叠合量------------------------------------------------------／
                            banTProperty.DieHeLiang(ComponentObj);
                        }
                    }
                    else
                    {
                        banTProperty.GetJiaoLiangProInfo(ComponentObj);
                        banTProperty.GetGangDing(ComponentObj);
                        isectionproerty.Isb = jiaoLiangF(banTProperty.JiaoLiangpInfo.MasterbarDiameter);
                        isectionproerty.Ish = banTProperty.Banhd;
                        banTProperty.GetPublicProperty(ComponentObj);
                        /// 混凝土体积－－－－－－－－－－－－－－－－－－－－－－－－－／
                        banTProperty.GetHunNingTuZzForT(ComponentObj);
                        /// 混凝土体积－－－－－－－－－－－－－－－－－－－－－－－－－／
                        banTProperty.hunningtuzz = hunningtuzz;
                        banTProperty.shanjiaoji = shanjiaoji;
                        banTProperty.lijjmj = lijjmj;//临界界面面积
                        banTProperty.Isr = banTProperty.hunningtuzz / banTProperty.lijjmj;//界面剪应力 （ 混凝土总体积191114 / 临界界面面积191107)


                        /// 叠合量------------------------------------------------------／
                        banTProperty.DieHeLiang(ComponentObj);
                    }

                }

                // Section results are saved once after either branch, before the CX02 step can
                // change banTProperty.
                isectionproerty.SaveSectionLabResult();  //预制板保存截面验算结果

                // Only a non-zero dbjbg adds the CX02 bottom-plate calculation.
                if (dbjbg != 0)
                {
                    ComponentObj = PubFunc.GetPostDBIFmAdapterInfo(banTProperty.Element, "CX02");
                    int diamte = 0;
                    // A non-empty MASTERBAR_DIAMETER_3 goes through int.Parse, so non-numeric text
                    // throws. The parsed value becomes TxtValue2 of Buc1 and Bus1, and both
                    // spacing cells get 0.
                    if (CalculationParameters.GetInstance.MASTERBAR_DIAMETER_3 != "")
                    {
                        diamte = int.Parse(CalculationParameters.GetInstance.MASTERBAR_DIAMETER_3);
                        ComponentObj.FindTxtName("Buc1").TxtMethodFormula = "jiaoLiang";
                        ComponentObj.FindTxtName("Buc1").TxtValue2 = diamte;
                        ComponentObj.FindTxtName("我Bspacing").TxtMethodFormula = "我没有公式";
                        ComponentObj.FindTxtName("我Bspacing").TxtValue2 = 0;

                        ComponentObj.FindTxtName("Bus1").TxtMethodFormula = "jiaoLiang";
                        ComponentObj.FindTxtName("Bus1").TxtValue2 = diamte;
                        ComponentObj.FindTxtName("我Sspacing").TxtMethodFormula = "我没有公式";
                        ComponentObj.FindTxtName("我Sspacing").TxtValue2 = 0;
                    }

                    // This call passes false as a second argument, unlike the earlier
                    // single-argument calls.
                    if (true == PubFunc.PubFunCaculate(ComponentObj, false))
                    {
                        // HunningtuGpTiJ is saved into GpTiJTmp and zeroed. The saved amount is
                        // then handed to BJDHunningtuToTotal.
                        GpTiJTmp = banTProperty.HunningtuGpTiJ;
                        banTProperty.HunningtuGpTiJ = 0;
                        // Example: Aul 600 and Buc2 1200 give "600×1200L".
                        bjdmj = ComponentObj.FindTxtName("Aul").TxtValue2.ToString() + "×" + ComponentObj.FindTxtName("Buc2").TxtValue2.ToString() + "L";
                        bjdbd = ComponentObj.FindTxtName("Bthickness").TxtValue2.ToString();
                        banTProperty.SaveJiaoLiangProInfo(ComponentObj);
                        banTProperty.BJDHunningtuToTotal(GpTiJTmp, ComponentObj);
                     

                        /// 叠合量------------------------------------------------------／
                        banTProperty.DieHeLiang(ComponentObj);
                    }

                }
                #region 日志
                // Reads ICSectionProperty members by reflection and writes a run of blank lines
                // followed by three chained Debug entries.
                if (Level == 2)
                {
                    string ISKxml = "";
                    string ISKData = "";
                    // With CalLabResJob "1", the static ISK is read, its IsNull result is logged,
                    // and PubFunc.XmlAsString renders ISK. Otherwise the instance CalLabResJob and
                    // the static CalLabResJobNoNeed are joined with "--的值为--".
                    if (isectionproerty.CalLabResJob == "1")
                    {
                        System.Type sectionPropertyType = typeof(ICSectionProperty);
                        System.Reflection.PropertyInfo ISKxmlInfo = sectionPropertyType.GetProperty("ISK", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
                        // For a static property, GetValue ignores its target, so passing the Type
                        // object has no effect. The same holds for CalLabResJobNoNeed below.
                        var tmpGetValue = ISKxmlInfo.GetValue(sectionPropertyType, null);

                        System.Type pubFuncType = typeof(PubFunc);
                        System.Reflection.MethodInfo ISKxmlAsString = pubFuncType.GetMethod("XmlAsString", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
                        System.Reflection.MethodInfo IsktmpGetValue = tmpGetValue.GetType().GetMethod("IsNull");


                        var IsktmpGetValueFun = IsktmpGetValue.Invoke(tmpGetValue, null);
                        var ISKxmlAsStringFun = ISKxmlAsString.Invoke(pubFuncType, new object[] { tmpGetValue });

                        ISKxml = (string)ISKxmlAsStringFun;
                        ISKData = IsktmpGetValueFun.ToString();
                    }
                    else
                    {
                        System.Type sectionPropertyType = typeof(ICSectionProperty);

                        System.Reflection.PropertyInfo ISKxmlInfo = sectionPropertyType.GetProperty("CalLabResJob", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);

                        var tmpGetValue = ISKxmlInfo.GetValue(isectionproerty, null);
                        ISKxml = (string)tmpGetValue;
                        var userMirrorInfo = sectionPropertyType.GetProperty("CalLabResJobNoNeed", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
                        var NoNeedAsString = userMirrorInfo.GetValue(sectionPropertyType, null).ToString();

                        ISKData = NoNeedAsString + "--的值为--" + ISKxml;

                    }
                    LogHelper.Debug("\n\n\n\n\n\n\n\n\n\n\n ");

                    LogHelper.Debug("----------------强调日志用的")
                            .Debug("ICS>ISK:" + ISKxml)
                            .Debug(ISKData);
                }
                #endregion

                // The bottom-plate texts, the latest comparison result and banTProperty all go to
                // ReturnTranslateProperty.
                return ReturnTranslateProperty(bangd, dbjbg, isectionproerty, ScomparisonRetLab, bjdmj, bjdbd, banTProperty); 
            }

        }
        #endregion

 
        /// <summary>
        /// Uses the same slot layout as the DGD adapter's Float125: slots 1–9, 25, 26, 28 and 31
        /// are written, slot 6 is limited to 0, 1 or 2, and slots 1–9 read the inherited Element.
        /// </summary>
        private void Float125(IElement element, double hunningtuzz)
        {
            double floatValueTmp;

            floatValue[1] = Element.floatval("腋角高had1");
            floatValue[2] = Element.floatval("腋角高had2");
            floatValue[3] = Element.floatval("腋角高had3");
            floatValue[4] = Element.floatval("腋角高had4");
            floatValue[5] = Element.floatval("腋角高had5");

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
            floatValue[25] = hunningtuzz;

            floatValue[26] = SysPropertyATTDefine.GetPropVal(element, "ReportDateVersion"); //应用配置

            floatValue[28] = SysPropertyATTDefine.GetPropVal(element, "名称构件相对标咼"); //报表 构件顶高标高

            floatValue[31] = SysPropertyATTDefine.GetPropVal(element, "名称层叠合面标高"); //名称层叠合面标高 名称层


        }
    }
}
