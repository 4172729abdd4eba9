/*
 * Builds an XML export of component-group quantities from the imported group manager, saves it to
 * a file and hands the same tree to the imported model manager. CreateProOutputXml reads the Kc
 * and Mc group lists and creates a KcGroup section only when the Kc list has items, and an McGroup
 * section only when the Mc list has items. It fills KcGroup with one StructKc and usually one
 * WallStructMaterial per Kc item, and fills McGroup with one structWall per wall taken from
 * FWallCompGroup. The MEF container must satisfy both imports before the method is called.
 */
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.XmlDatas
{
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ProOutputXmlWrite
    {
        /// <summary>
        /// Receives the finished XML root through CompGroupOutput at the end of CreateProOutputXml.
        /// MEF composition sets this property, so calling the method on an uncomposed instance
        /// fails with a NullReferenceException. NonShared creation gives each importer its own
        /// instance of this class.
        /// </summary>
        [Import]
        public IRevitModelManager RMDataManage { get; set; }
        /// <summary>
        /// This is the only input source: KcComponentGroup, McComponentGroup and FWallCompGroup are
        /// all read from it.
        /// </summary>
        [Import]
        public IComponentGroupManager GroupManager { get; set; }
        /// <summary>
        /// path is the output file; XmlDocument.Save creates the file or overwrites an existing one
        /// at that path.
        /// </summary>
        public void CreateProOutputXml(string path)
        {
            // isKc and isMc gate every section below. A null or empty list means the matching
            // group element is never created and its loops never run, so the later loops never
            // iterate a null Kc or Mc list.
            bool isKc = true;
            if (GroupManager.KcComponentGroup == null || 0 == GroupManager.KcComponentGroup.Count())
            {
                isKc = false;
            }
            bool isMc = true;
            if (GroupManager.McComponentGroup == null || 0 == GroupManager.McComponentGroup.Count())
            {
                isMc = false;
            }
            // The new List is replaced at once, so kcCompGroup ends up as the manager's own list,
            // possibly null. This is harmless only because every loop over it checks isKc first.
            IList<KcComponentGroup> kcCompGroup = new List<KcComponentGroup>();
            kcCompGroup = GroupManager.KcComponentGroup;

            IList<McComponentGroup> mcCompGroup = new List<McComponentGroup>();
            mcCompGroup = GroupManager.McComponentGroup;

            // root receives KcGroup and McGroup at the end; a group that stayed null adds nothing,
            // since XContainer.Add ignores null content.
            XElement root = new XElement("DocumentElement");

            #region 构件构造
            XElement KcGroup = null;
            XElement McGroup = null;
            // groupInfo is a shared temporary variable, but each group gets a newly created
            // element, so the two groups never share one GroupInfo element.
            XElement groupInfo = null;
            if (isKc)
            {
                KcGroup = new XElement("KcGroup");
                groupInfo = new XElement("GroupInfo");
                groupInfo.SetAttributeValue("Name", "砌筑构造");
                groupInfo.SetAttributeValue("CodeNo", "010103");
                KcGroup.Add(groupInfo);
            }
            if (isMc)
            {
                McGroup = new XElement("McGroup");
                groupInfo = new XElement("GroupInfo");
                groupInfo.SetAttributeValue("Name", "墙柱构造");
                groupInfo.SetAttributeValue("CodeNo", "010104");
                McGroup.Add(groupInfo);
            }
            #endregion

            #region 抗浸水砼周长
            if (isKc)
            {
                // Emits one StructKc per Kc item in list order. This whole loop finishes before
                // the next region starts, so all StructKc rows come before any WallStructMaterial
                // row inside KcGroup.
                foreach (var item in kcCompGroup)
                {
                    XElement structKc = new XElement("StructKc");
                    XElement code = new XElement("CodeNo");
                    code.Value = item.QuotaName.SelCode;
                    XElement name = new XElement("Name");
                    name.Value = item.PName;
                    XElement PResult = new XElement("PResult");
                    PResult.Value = item.QuotaValue.ToString();
                    XElement QZuoJiaName = new XElement("QZuoJiaName");
                    XElement QCaoJiaName = new XElement("QCaoJiaName");
                    QZuoJiaName.Value = "抗浸水砼";
                    QCaoJiaName.Value = "抗浸水砼";
                    XElement QuantityResult = new XElement("QuantityResult");
                    QuantityResult.Value = item.QuotaValue.ToString();
                    XElement QTable = new XElement("QTable");
                    XElement QCodeNo = new XElement("QCodeNo");
                    XElement QuantityName = new XElement("QuantityName");
                    XElement Unit = new XElement("Unit");
                    XElement ObjCount = new XElement("ObjCount");
                    // Each Kc row reports a fixed object count of 1. PResult and QuantityResult
                    // both carry QuotaValue unrounded, unlike Quantity1 in the next section.
                    ObjCount.Value = 1.ToString();
                    XElement PropToJson = new XElement("PropToJson");
                    string json = "";
                    // Builds the JSON by hand. PropertyValue is itself a string that holds a
                    // five-row, four-cell array, and its inner quotes are written as \" so the
                    // outer JSON stays valid. With SelCode C1, PName P and Unit m, the text starts
                    // {"Code":"C1","Name":"P","Unit":"m","PropertyValue":"[[\"方向1\", and it ends
                    // after the 跨径3 row with ]]"}.
                    json = "{\"Code\":\"" + item.QuotaName.SelCode + "\",\"Name\":\"" + item.PName + "\",\"Unit\":\""+item.QuotaName.Unit+"\","+ "\"PropertyValue\":\"[[";
                    json += "\\\"" + "方向1" + "\\\",";
                    json += "\\\"" + item.Direction1Name + "\\\",";
                    json += "\\\"" + "方向1长度" + "\\\",";
                    json += "\\\"" + item.Direction1.ToString() + "\\\"], [";
                    json += "\\\"" + "方向2" + "\\\",";
                    json += "\\\"" + item.Direction2Name + "\\\",";
                    json += "\\\"" + "方向2长度" + "\\\",";
                    json += "\\\"" + item.Direction2.ToString() + "\\\"], [";
                    json += "\\\"" + "非规则跨径" + "\\\",";
                    json += "\\\"" + item.NolawSpanName + "\\\",";
                    json += "\\\"" + "跨径1" + "\\\",";
                    json += "\\\"" + item.NolawSpan1.ToString() + "\\\"], [";
                    // In rows four and five the first two cells hold empty strings, so each of
                    // those rows carries only a span label and its value.
                    json += "\\\"" + "" + "\\\",";
                    json += "\\\"" + "" + "\\\",";
                    json += "\\\"" + "跨径2" + "\\\",";
                    json += "\\\"" + item.NolawSpan2.ToString() + "\\\"], [";
                    json += "\\\"" + "" + "\\\",";
                    json += "\\\"" + "" + "\\\",";
                    json += "\\\"" + "跨径3" + "\\\",";
                    json += "\\\"" + item.NolawSpan3.ToString() + "\\\"]]\"}";
                    PropToJson.Value = json;
                    // QProperty, QTable, QCodeNo, QuantityName and Unit are added without a value,
                    // so they appear as empty elements in every StructKc.
                    XElement QProperty = new XElement("QProperty");
                    structKc.Add(code, name, PResult, QZuoJiaName, QCaoJiaName, QuantityResult, QTable, QCodeNo, QuantityName, Unit, ObjCount, PropToJson, QProperty);
                    KcGroup.Add(structKc);
                }
            }
            #endregion
            #region 金属止水带
            if (isKc)
            {
                // This second pass reads the same Kc items again, now to build the
                // WallStructMaterial rows.
                foreach (var item in kcCompGroup)
                {
                    // An item with this exact quota name still got its StructKc row above but gets
                    // no WallStructMaterial row.
                    if (item.QuotaName.Name == "抗浸水砼搭设悬空脚手架（底板）")
                    {
                        continue;
                    }
                    XElement wallStructMaterial = new XElement("WallStructMaterial");
                    XElement QCaoJiaCode = new XElement("QCaoJiaCode");
                    // The code depends first on the quota name and then on SelRebar. For a name
                    // that matches neither literal, SelRebar 0 gives AC0021 and any other value,
                    // such as 2, gives AC0020.
                    if (item.QuotaName.Name == "抗浸水砼底板")
                    {
                        QCaoJiaCode.Value = "AC0017";
                    }
                    else if(item.QuotaName.Name == "抗浸水砼顶板")
                    {
                        QCaoJiaCode.Value = "AC0019";
                    }
                    else
                    {
                        if (item.SelRebar == 0)
                        {
                            QCaoJiaCode.Value = "AC0021";
                        }
                        else
                        {
                            QCaoJiaCode.Value = "AC0020";
                        }
                    }
                    XElement QCaoJiaName = new XElement("QCaoJiaName");
                    // The name follows the same split as the code above, so the two stay paired.
                    // The two named quotas copy their own quota name, and every other item gets
                    // one of two fixed labels chosen by SelRebar.
                    if (item.QuotaName.Name == "抗浸水砼底板"||item.QuotaName.Name == "抗浸水砼顶板")
                    {
                        QCaoJiaName.Value = item.QuotaName.Name;
                    }
                    else
                    {
                        if (item.SelRebar == 0)
                        {
                            QCaoJiaName.Value = "单层墙体";
                        }
                        else
                        {
                            QCaoJiaName.Value = "双层墙体";
                        }
                    }
                    XElement Quantity1 = new XElement("Quantity1");
                    // Rounds to four places, then always prints four decimals: 12.345678 becomes
                    // 12.3457 and 3 becomes 3.0000. Math.Round rounds half to even by default, and
                    // ToString uses the current culture's decimal separator.
                    Quantity1.Value = System.Math.Round(item.QuotaValue, 4).ToString("0.0000");
                    XElement Quantity2 = new XElement("Quantity2");
                    // Quantity2 is always written as 0.
                    Quantity2.Value = 0.ToString();
                    XElement PropertyJson = new XElement("PropertyJson");
                    string json = "";
                    // Builds a flat JSON object from three item values. Each value is the
                    // property's ToString output placed inside quotes, so every number is stored
                    // as a JSON string.
                    json = "{\"方向1长度\":\""+ item.Direction1.ToString() + "\","+
                            "\"方向2长度\":\""+ item.Direction2.ToString() + "\","+
                            "\"跨径1\":\""+ item.NolawSpan1.ToString() + "\"}";
                    PropertyJson.Value = json;
                    XElement QZuoJiaCode = new XElement("QZuoJiaCode");
                    XElement QZuoJiaName = new XElement("QZuoJiaName");
                    // The base name is set first and the SelectStyle suffix is appended
                    // afterwards, so these two steps must stay in this order.
                    if (item.QuotaName.Name == "抗浸水砼底板" || item.QuotaName.Name == "抗浸水砼顶板")
                    {
                        QZuoJiaName.Value = "无梁式墙板";
                    }
                    else
                    {
                        QZuoJiaName.Value = "墙型凹槽/凸槽";
                    }
                    // SelectStyle 0, 1 and 2 pick AC0071, AC0072 or AC0073 and add the matching
                    // suffix. Any other value leaves QZuoJiaCode empty and the name without a
                    // suffix.
                    if (item.SelectStyle == 0)
                    {
                        QZuoJiaCode.Value = "AC0071";
                        QZuoJiaName.Value = QZuoJiaName.Value + "（无）";
                    }
                    else if (item.SelectStyle == 1)
                    {
                        QZuoJiaCode.Value = "AC0072";
                        QZuoJiaName.Value = QZuoJiaName.Value + "（一道）";
                    }
                    else if (item.SelectStyle == 2)
                    {
                        QZuoJiaCode.Value = "AC0073";
                        QZuoJiaName.Value = QZuoJiaName.Value + "（两道）";
                    }
                    wallStructMaterial.Add(QCaoJiaCode, QCaoJiaName, Quantity1, Quantity2, PropertyJson, QZuoJiaCode, QZuoJiaName);
                    KcGroup.Add(wallStructMaterial);
                }
            }
            #endregion
            #region 墙周长
            // Walls come from FWallCompGroup, not from mcCompGroup. isMc only decides whether this
            // loop runs, so FWallCompGroup must be non-null whenever the Mc list has items.
            if (isMc)
            {
                foreach (var item in GroupManager.FWallCompGroup)
                {
                    // A wall whose name contains a plus sign gets no structWall element.
                    if (item.WallName.Contains("+"))
                    {
                        continue;
                    }
                    XElement structWall = new XElement("structWall");
                    XElement QZuoJiaCode = new XElement("QZuoJiaCode");
                    // Rebar 0, 1 and 2 each set both the code here and the name below. Any other
                    // value leaves both empty.
                    if (item.Rebar == 0)
                    {
                        QZuoJiaCode.Value = "A00001";
                    }
                    else if (item.Rebar == 1)
                    {
                        QZuoJiaCode.Value = "A00003";
                    }
                    else if (item.Rebar == 2)
                    {
                        QZuoJiaCode.Value = "A00005";
                    }
                    XElement QZuoJiaName = new XElement("QZuoJiaName");

                    if (item.Rebar == 0)
                    {
                        QZuoJiaName.Value = "无板孔砌筑砖墙（单层）";
                    }
                    else if (item.Rebar == 1)
                    {
                        QZuoJiaName.Value = "无板孔砌筑砖墙（双层）";
                    }
                    else if (item.Rebar == 2)
                    {
                        QZuoJiaName.Value = "无板孔砌筑砖墙（三层）";
                    }


                    XElement QCaoJiaCode = new XElement("QCaoJiaCode");
                    XElement QuantityResult = new XElement("QuantityResult");
                    XElement QuantityName = new XElement("QuantityName");
                    string WallNames = "";
                    double sum = 0;
                    
                    // Finds each Mc group for this wall, then collects every Mc group with the
                    // same BlockCount and wallCompInfo.Length, adding its QuotaValue once.
                    // Example: groups A (3 blocks, length 2, value 5), B (3, 2, 4) and C (2, 2, 7)
                    // with wall A give WallNames "A,B," and sum 9. C is left out because its
                    // BlockCount differs.
                    foreach (var group1 in mcCompGroup)
                    {
                        if (group1.wallCompInfo.WallName == item.WallName)
                        {
                            foreach (var item1 in mcCompGroup)
                            {
                                if (item1.BlockCount == group1.BlockCount)
                                {
                                    if (item1.wallCompInfo.Length == group1.wallCompInfo.Length)
                                    {
                                        // Checking against the growing name string keeps a group
                                        // from being counted twice when several outer matches lead
                                        // to the same partners.
                                        if (!WallNames.Contains(item1.wallCompInfo.WallName))
                                        {
                                            WallNames = WallNames+ item1.wallCompInfo.WallName+",";//墙名称累加
                                            sum = sum + item1.QuotaValue; //墙钢筋网片网长度
                                        }
                                       
                                    }
                                }
                            }
                        }
                    }
                    // Drops the trailing comma, so "A,B," becomes "A,B". An empty string means no
                    // Mc group matched; WallNames then stays empty and sum stays 0.
                    if (WallNames.Length > 0)
                    {
                        WallNames = WallNames.Substring(0, WallNames.Length - 1);
                    }
                    XElement ObjCount = new XElement("ObjCount");
                    XElement PropToJson = new XElement("PropToJson");
                    XElement QProperty = new XElement("QProperty");
                    XElement InfoPropertys = new XElement("InfoPropertys");
                    XElement InfoPropertysValue = new XElement("InfoPropertysValue");
                    QuantityResult.Value = sum.ToString();
                    InfoPropertysValue.Value = WallNames;
                    // sum goes to QuantityResult and WallNames to InfoPropertysValue. The other
                    // quantity elements here are emitted empty.
                    structWall.Add(QZuoJiaCode, QZuoJiaName, QCaoJiaCode, QuantityResult, QuantityName, ObjCount, PropToJson, QProperty, InfoPropertys, InfoPropertysValue);
                    McGroup.Add(structWall);
                }
            }
            #endregion

            root.Add(KcGroup, McGroup);
            // The model manager is given this XElement before the file is written, so it is
            // already set even if saving fails.
            RMDataManage.CompGroupOutput = root;
            XmlDocument xmldoc = new XmlDocument();
            // Serializes root to text, reloads that text from a UTF-8 byte stream into an
            // XmlDocument, and saves the document to path.
            xmldoc.Load(new MemoryStream(Encoding.UTF8.GetBytes(root.ToString())));
            xmldoc.Save(path);
        }
    }
}
