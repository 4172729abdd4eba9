/*
 * Revit property adapter for the BanDong component type under the key "DGD"; the container creates
 * a new instance for each import. GetComponentProp wraps the element in a BanDongProperty and
 * reads several values from it: its summed material volume in database units, its concrete
 * density, and a DGD number from the inherited GetDGDNumber at the current Level. From these it
 * derives diguansd and diguanzl. At Level 2 it also writes method formula and parameter names into
 * ComponentCalPropertyPower cells and sends a dump of those cells to LogHelper.Debug. The returned
 * TranslateProperty is a default-constructed one.
 */
using System;
using System.ComponentModel.Composition;
using Autodesk.Revit.UI;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.RevitPropertyAdapter.BanAdapters
{
    /// <summary>
    /// ComponentExport ties this class to ComponentType.BanDong and the key "DGD".
    /// CreationPolicy.NonShared makes MEF build a separate instance per import, so inherited state
    /// such as Level belongs to that instance alone.
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.BanDong, "DGD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class BanDongDgdAdapter : HoleCommonAdapter, IRevitPropertyAdapter
    {
        #region 实现接口
        /// <summary>
        /// Every lookup on f goes through banDongProperty.Element, so the wrapper is built first.
        /// </summary>
        public  TranslateProperty GetComponentProp(IElement f)
        {
            BanDongProperty banDongProperty = new BanDongProperty(f);

            /// 混凝土总体积--------------------------------------------------
            double hunningtuzz = PubFunc.UnitHelperCovertToDB(PubFunc.GetSumOfMaterialVolume(banDongProperty.Element), Autodesk.Revit.DB.UnitType.UT_Volume);

            /// 混凝土密度，可能为空。如果为空，则用配置表里的值-------------------------
            double hunningtumd = PubFunc.GetHunningtumdFromElement(banDongProperty.Element);

            /// 压型钢板质量
            double dgd = GetDGDNumber(banDongProperty.Element, Level);
            // diguansd starts at 0 and is then set by one of the two branches below.
            double diguansd = 0;
            if (dgd != null)
            {
                // This branch takes the DGD number read at the current Level as diguansd.
                diguansd = dgd;
            }
            else
            {
                // This branch uses the slab thickness Banhd multiplied by the steel density that
                // PubFunc.GetGangJinMiDuForBanDong reports for this element.
                diguansd = banDongProperty.Banhd * PubFunc.GetGangJinMiDuForBanDong(banDongProperty.Element);
            }
            // Example: Dgdtji = 2,000,000 gives 7850 × 2,000,000 / 1,000,000,000 = 15.7.
            double diguanzl = 7850 * banDongProperty.Dgdtji / 1000000000;

            // -------------强制日志1-----------------
            string logText = "";
            // The log text and every cell edit below happen only when Level is 2. Any other Level
            // goes straight to the return.
            if (Level == 2)
            {
                // The Revit version number from PubFunc is converted to text and written as the
                // first log entry.
                string revitversion = PubFunc.GetRevitVersionNumer().ToString();
                logText = logText + "revitversion        = " + revitversion + Environment.NewLine;
                // Both the raw dgd and the chosen diguansd are logged, so the two can be compared
                // in one entry.
                logText = logText + "dgd                 = " + dgd + Environment.NewLine;
                logText = logText + "Banhd               = " + banDongProperty.Banhd + Environment.NewLine;
                // GetGangJinMiDu, GetDGDTongChang and GetDGDRongZhongLiang are called here only to
                // put their current values into the log text.
                logText = logText + "GetGangJinMiDu      = " + banDongProperty.GetGangJinMiDu() + Environment.NewLine;
                logText = logText + "diguansd            = " + diguansd + Environment.NewLine;
                logText = logText + "GetDGDTongChang     = " + banDongProperty.GetDGDTongChang() + Environment.NewLine;
                logText = logText + "GetDGDRongZhongLiang= " + banDongProperty.GetDGDRongZhongLiang() + Environment.NewLine;
                // This entry records diguanzl, the 7850 × Dgdtji / 1,000,000,000 value.
                logText = logText + "押型件质量           = " + diguanzl + Environment.NewLine;
                logText = logText + "Dgdtji               = " + banDongProperty.Dgdtji + Environment.NewLine;
      
                // TxtMethodFormula is set on six cells: HUNGNINGTUTIJIAO gets "dgd", BIGMEASUREB
                // "GetDGDTongChang", BIGMEASUREH and CELIANB "GetDGDRongZhongLiang", DIGUANSD
                // "diguansd" and DIGUANMM "Banhd". Every TxtMethodParam write in this run goes to
                // the HUNGNINGTUTIJIAO cell.
                ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_HUNGNINGTUTIJIAO).TxtMethodFormula = "dgd";
                // Later writes to the same HUNGNINGTUTIJIAO cell replace this value, so after the
                // run its TxtMethodParam is the empty string.
                ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_HUNGNINGTUTIJIAO).TxtMethodParam = "Dgdtji";
                ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_BIGMEASUREB).TxtMethodFormula = "GetDGDTongChang";
                ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_HUNGNINGTUTIJIAO).TxtMethodParam = "";
                ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_BIGMEASUREH).TxtMethodFormula = "GetDGDRongZhongLiang";
                ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_HUNGNINGTUTIJIAO).TxtMethodParam = "";
                ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_DIGUANSD).TxtMethodFormula = "diguansd";
                ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_HUNGNINGTUTIJIAO).TxtMethodParam = "";
                ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_DIGUANMM).TxtMethodFormula = "Banhd";
                ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_HUNGNINGTUTIJIAO).TxtMethodParam = "";
                // CELIANB receives the same formula name as BIGMEASUREH.
                ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_CELIANB).TxtMethodFormula = "GetDGDRongZhongLiang";
                ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_HUNGNINGTUTIJIAO).TxtMethodParam = "";

                // BIGMEASUREB, BIGMEASUREH, DIGUANSD and DIGUANMM are each dumped in the same
                // five-entry pattern: TxtValue1, TxtMethodFormula, TxtValue2, TxtMethodParam, then
                // TxtValue2 again as JSON. CELIANB and HUNGNINGTUTIJIAO are given formulas but are
                // not dumped.
                logText = logText + "TxtValue1               = " + ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_BIGMEASUREB).TxtValue1 + Environment.NewLine;
                logText = logText + "TxtMethodFormula        = " + ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_BIGMEASUREB).TxtMethodFormula + Environment.NewLine;
                logText = logText + "TxtValue2               = " + ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_BIGMEASUREB).TxtValue2 + Environment.NewLine;
                logText = logText + "TxtMethodParam          = " + ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_BIGMEASUREB).TxtMethodParam + Environment.NewLine;
                // TxtValueResult shows TxtValue2 a second time, serialized through
                // JsonHelper.ObjToJson rather than concatenated directly.
                logText = logText + "TxtValueResult          = " + JsonHelper.ObjToJson(ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_BIGMEASUREB).TxtValue2)+ Environment.NewLine;
                // An empty line separates one cell's block from the next in the log.
                logText = logText + Environment.NewLine;
                logText = logText + "TxtValue1               = " + ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_BIGMEASUREH).TxtValue1 + Environment.NewLine;
                logText = logText + "TxtMethodFormula        = " + ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_BIGMEASUREH).TxtMethodFormula + Environment.NewLine;
                logText = logText + "TxtValue2               = " + ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_BIGMEASUREH).TxtValue2 + Environment.NewLine;
                logText = logText + "TxtMethodParam          = " + ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_BIGMEASUREH).TxtMethodParam + Environment.NewLine;
                logText = logText + "TxtValueResult          = " + JsonHelper.ObjToJson(ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_BIGMEASUREH).TxtValue2) + Environment.NewLine;
                logText = logText + Environment.NewLine;
                logText = logText + "TxtValue1               = " + ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_DIGUANSD).TxtValue1 + Environment.NewLine;
                logText = logText + "TxtMethodFormula        = " + ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_DIGUANSD).TxtMethodFormula + Environment.NewLine;
                logText = logText + "TxtValue2               = " + ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_DIGUANSD).TxtValue2 + Environment.NewLine;
                logText = logText + "TxtMethodParam          = " + ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_DIGUANSD).TxtMethodParam + Environment.NewLine;
                logText = logText + "TxtValueResult          = " + JsonHelper.ObjToJson(ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_DIGUANSD).TxtValue2) + Environment.NewLine;
                logText = logText + Environment.NewLine;
                logText = logText + "TxtValue1               = " + ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_DIGUANMM).TxtValue1 + Environment.NewLine;
                logText = logText + "TxtMethodFormula        = " + ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_DIGUANMM).TxtMethodFormula + Environment.NewLine;
                logText = logText + "TxtValue2               = " + ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_DIGUANMM).TxtValue2 + Environment.NewLine;
                logText = logText + "TxtMethodParam          = " + ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_DIGUANMM).TxtMethodParam + Environment.NewLine;
                logText = logText + "TxtValueResult          = " + JsonHelper.ObjToJson(ComponentCalPropertyPower.GetCalPropertyCell(CalPropertyType.CALPROPTYPE_DIGUANMM).TxtValue2) + Environment.NewLine;

                // The whole text is sent as a single Debug entry. The cell edits made above stay
                // in place after the method returns.
                LogHelper.Debug(logText);
            }
            // -------------强制日志1-----------------

            return new TranslateProperty(); 
        }

        #endregion 

    }
}
