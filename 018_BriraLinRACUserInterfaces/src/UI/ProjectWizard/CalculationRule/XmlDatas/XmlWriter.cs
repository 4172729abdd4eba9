/*
 * Writes default calculation-rule XML files. CreateDedRuleXml and CreateKcDedRuleXml write
 * deduction-rule files, and CreateParamRuleXml writes the parameter-setting file. Each method
 * first fills static lists with rule objects: deduction keys are enum member names, and parameter
 * rules are enum values converted to integers. It then turns one of those lists into XElements and
 * saves them through an XmlDocument. The element names written here are the ones XmlReader looks
 * up, such as KcProjectDeductionRule with Key, RemarkKey and TechnologyKey children, and
 * KcParamValueSetRule with ParamItem and KcSingVariable.
 */
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.XElementModel;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.XmlDatas
{
    /// <summary>
    /// These writers build default rule files. The lists below are static; kcList is cleared before
    /// each writer fills it and kcRuleList before the parameter writer fills it, while the other lists
    /// keep what earlier calls added.
    /// </summary>
    public class XmlWriter
    {
        static IList<ProjectDeductionRule> kcList = new List<ProjectDeductionRule>();//当前抗浸水砼扣减表List【目标、备注、构造做法或施工工艺】
        static IList<ProjectDeductionRule> wallList = new List<ProjectDeductionRule>();//当前墙扣减表List
        static IList<ProjectDeductionRule> holeList = new List<ProjectDeductionRule>();//当前构造柱孔洞表List
        /// <summary>
        /// CreateDedRuleXml appends 14 items to this list for each kcList entry, 42 per call, and
        /// does not clear it first. Only CreateParamRuleXml clears it, and only that method writes
        /// its contents to a file.
        /// </summary>
        static IList<ProjectParameterRuleItem> kcRuleList = new List<ProjectParameterRuleItem>();//当前抗浸水砼参数设置表List【抗浸水砼工程量计算设置、抗浸水砼措施项目计算设置】
        static IList<ProjectParameterRuleItem> wallRuleList = new List<ProjectParameterRuleItem>();//当前墙参数设置表List
     
        /// <summary>
        /// This writes only the KcCalculationRule section, built from this call's kcList.
        /// wallList and holeList are filled but not written; kcList is refilled on each call, while
        /// wallList and holeList gain three more rules per call.
        /// </summary>
        public static void CreateDedRuleXml(string path)
        {
            // Builds three rules, one for each key enum: ProjectDedKey, RemarkKey and
            // TechnologyKey. Enum.GetName turns the chosen member into its name string, so the
            // file stores names rather than numbers, and the rule texts are the fixed literals
            // AAA, BBB and CCC.
            ProjectDeductionRule kcProjectDedEnt = new ProjectDeductionRule();
            kcProjectDedEnt.ProDedKey = System.Enum.GetName(typeof(ProjectDedKey), ProjectDedKey.TargetConsider);
            kcProjectDedEnt.ProDedRuleName = "AAA";
            ProjectDeductionRule kcProjectDedEnt1 = new ProjectDeductionRule();
            kcProjectDedEnt1.ProDedKey = System.Enum.GetName(typeof(RemarkKey), RemarkKey.RemarkConsider);
            kcProjectDedEnt1.ProDedRuleName = "BBB";
            ProjectDeductionRule kcProjectDedEnt2 = new ProjectDeductionRule();
            kcProjectDedEnt2.ProDedKey = System.Enum.GetName(typeof(TechnologyKey), TechnologyKey.TechnologyConsider);
            kcProjectDedEnt2.ProDedRuleName = "CCC";
            // Clearing before adding keeps kcList at exactly three entries however often the
            // method runs, so the written section always holds three KcProjectDeductionRule
            // elements.
            kcList.Clear();
            kcList.Add(kcProjectDedEnt);
            kcList.Add(kcProjectDedEnt1);
            kcList.Add(kcProjectDedEnt2);
            ProjectDeductionRule wallProjectDedEnt = new ProjectDeductionRule();
            wallProjectDedEnt.ProDedKey = System.Enum.GetName(typeof(ProjectDedKey), ProjectDedKey.TargetConsider);
            wallProjectDedEnt.ProDedRuleName = "AAA";
            ProjectDeductionRule wallProjectDedEnt1 = new ProjectDeductionRule();
            wallProjectDedEnt1.ProDedKey = System.Enum.GetName(typeof(RemarkKey), RemarkKey.RemarkConsider);
            wallProjectDedEnt1.ProDedRuleName = "BBB";
            ProjectDeductionRule wallProjectDedEnt2 = new ProjectDeductionRule();
            wallProjectDedEnt2.ProDedKey = System.Enum.GetName(typeof(TechnologyKey), TechnologyKey.TechnologyConsider);
            wallProjectDedEnt2.ProDedRuleName = "CCC";
            wallList.Add(wallProjectDedEnt);
            wallList.Add(wallProjectDedEnt1);
            wallList.Add(wallProjectDedEnt2);
            ProjectDeductionRule holeProjectDedEnt = new ProjectDeductionRule();
            holeProjectDedEnt.ProDedKey = System.Enum.GetName(typeof(ProjectDedKey), ProjectDedKey.TargetConsider);
            holeProjectDedEnt.ProDedRuleName = "AAA";
            ProjectDeductionRule holeProjectDedEnt1 = new ProjectDeductionRule();
            holeProjectDedEnt1.ProDedKey = System.Enum.GetName(typeof(RemarkKey), RemarkKey.RemarkConsider);
            holeProjectDedEnt1.ProDedRuleName = "BBB";
            ProjectDeductionRule holeProjectDedEnt2 = new ProjectDeductionRule();
            holeProjectDedEnt2.ProDedKey = System.Enum.GetName(typeof(TechnologyKey), TechnologyKey.TechnologyConsider);
            holeProjectDedEnt2.ProDedRuleName = "CCC";
            holeList.Add(holeProjectDedEnt);
            holeList.Add(holeProjectDedEnt1);
            holeList.Add(holeProjectDedEnt2);
            // DocumentElement wraps the single KcCalculationRule section, which is the layout
            // GetDedData and GetKcDedData read: root, then KcCalculationRule, then
            // KcProjectDeductionRule.
            XElement root = new XElement("DocumentElement");
            #region 砼项

            XElement kcCalculationRule = new XElement("KcCalculationRule");
            // Each rule becomes one KcProjectDeductionRule whose three key children all get that
            // rule's ProDedKey and whose three rule children all get its ProDedRuleName. So the
            // first element has the ProjectDedKey member name in Key, RemarkKey and TechnologyKey
            // and AAA in all three rule children; GetDedData reads it back as three entries with
            // identical content.
            foreach (var item in kcList)
            {
                XElement kcProjectDetectionRule = new XElement("KcProjectDeductionRule");
                XElement key1 = new XElement("Key");
                key1.Value = item.ProDedKey;
                XElement proDedRule = new XElement("ProDedRule");
                proDedRule.Value = item.ProDedRuleName;
                XElement remarkKey = new XElement("RemarkKey");
                remarkKey.Value = item.ProDedKey;
                XElement remarkRule = new XElement("RemarkRule");
                remarkRule.Value = item.ProDedRuleName;
                XElement technologyKey = new XElement("TechnologyKey"); 
                technologyKey.Value = item.ProDedKey;
                XElement technologyRule = new XElement("TechnologyRule");
                technologyRule.Value = item.ProDedRuleName;
                // Children are written in a fixed order: Key, ProDedRule, RemarkKey, RemarkRule,
                // TechnologyKey, TechnologyRule. XmlReader looks each child up by name, so the
                // order affects only the file's layout.
                kcProjectDetectionRule.Add(key1, proDedRule, remarkKey, remarkRule, technologyKey, technologyRule);
                kcCalculationRule.Add(kcProjectDetectionRule);
                #region 抗浸水砼对应参数ks
                // Still inside the loop, each pass builds 14 new parameter items and appends them
                // to kcRuleList. With the three kcList entries above, that is 42 items per call,
                // and none of them reaches the file written here.
                ProjectParameterRuleItem kc_directionParamRuleItem1 = new ProjectParameterRuleItem();
                kc_directionParamRuleItem1.ParamName = "Direction1";
                // ParamRule holds the enum value cast to int and printed in decimal, so this list
                // stores numbers, unlike the deduction keys above, which store member names.
                kc_directionParamRuleItem1.ParamRule = ((int)CalculationUtils.DestinationConsiderRule).ToString();
                ProjectParameterRuleItem kc_directionParamRuleItem2 = new ProjectParameterRuleItem();
                kc_directionParamRuleItem2.ParamName = "Direction2";
                kc_directionParamRuleItem2.ParamRule = ((int)CalculationUtils.DestinationConsiderRule).ToString();
                ProjectParameterRuleItem kc_directionRemarkParamRuleItem1 = new ProjectParameterRuleItem();
                kc_directionRemarkParamRuleItem1.ParamName = "Direction1";
                kc_directionRemarkParamRuleItem1.ParamRule = ((int)CalculationUtils.DestinationRemarkRule).ToString();
                ProjectParameterRuleItem kc_directionRemarkParamRuleItem2 = new ProjectParameterRuleItem();
                kc_directionRemarkParamRuleItem2.ParamName = "Direction2";
                kc_directionRemarkParamRuleItem2.ParamRule = ((int)CalculationUtils.DestinationRemarkRule).ToString();
                ProjectParameterRuleItem kc_calculationMeasuresParamRuleItem = new ProjectParameterRuleItem();
                kc_calculationMeasuresParamRuleItem.ParamName = "KcCalMeasures";
                kc_calculationMeasuresParamRuleItem.ParamRule = ((int)CalculationUtils.SelectKchMeasureRule).ToString();
                ProjectParameterRuleItem kc_measureRemarkParamRuleItem = new ProjectParameterRuleItem();
                kc_measureRemarkParamRuleItem.ParamName = "KcCalMeasuresRemark";
                kc_measureRemarkParamRuleItem.ParamRule = ((int)CalculationUtils.OutouMeasuresRemarkRule).ToString();
                ProjectParameterRuleItem kc_tyfsKeyParamRuleItem = new ProjectParameterRuleItem();
                kc_tyfsKeyParamRuleItem.ParamName = "KcTyfs";
                kc_tyfsKeyParamRuleItem.ParamRule = ((int)CalculationUtils.TyfsKeyRule).ToString();
                ProjectParameterRuleItem kc_tyfsNameParamRuleItem = new ProjectParameterRuleItem();
                kc_tyfsNameParamRuleItem.ParamName = "KcTyfsName";
                kc_tyfsNameParamRuleItem.ParamRule = ((int)CalculationUtils.TyfsNameRule).ToString();
                ProjectParameterRuleItem kc_measureKeyParamRuleItem = new ProjectParameterRuleItem();
                kc_measureKeyParamRuleItem.ParamName = "KcMeasureKey";
                kc_measureKeyParamRuleItem.ParamRule = ((int)CalculationUtils.SelectKchKeyRule).ToString();
                ProjectParameterRuleItem kc_qWorkParamRuleItem = new ProjectParameterRuleItem();
                kc_qWorkParamRuleItem.ParamName = "QWorkItem";
                kc_qWorkParamRuleItem.ParamRule = ((int)CalculationUtils.TyfsAbbreviationRule).ToString();
                ProjectParameterRuleItem kc_wallThickParamRuleItem = new ProjectParameterRuleItem();
                kc_wallThickParamRuleItem.ParamName = "WallThick";
                kc_wallThickParamRuleItem.ParamRule = ((int)CalculationUtils.WallThickRule).ToString();
                // StructWall appears three times, each time with a different rule value;
                // CreateParamRuleXml builds the same triple.
                ProjectParameterRuleItem kc_structWallParamRuleItem1 = new ProjectParameterRuleItem();
                kc_structWallParamRuleItem1.ParamName = "StructWall";
                kc_structWallParamRuleItem1.ParamRule = ((int)CalculationUtils.QuantityStructWallRule).ToString();
                ProjectParameterRuleItem kc_structWallParamRuleItem2 = new ProjectParameterRuleItem();
                kc_structWallParamRuleItem2.ParamName = "StructWall";
                kc_structWallParamRuleItem2.ParamRule = ((int)CalculationUtils.QuantityStructWallRemarkRule).ToString();
                ProjectParameterRuleItem kc_structWallParamRuleItem3 = new ProjectParameterRuleItem();
                kc_structWallParamRuleItem3.ParamName = "StructWall";
                kc_structWallParamRuleItem3.ParamRule = ((int)CalculationUtils.QuantityStructWallTechnologyRule).ToString(); 
                // The append order sets the item order in kcRuleList: directions, direction
                // remarks, measures, measure remark, tyfs key and name, measure key, QWork, wall
                // thickness, then the three StructWall items.
                kcRuleList.Add(kc_directionParamRuleItem1);
                kcRuleList.Add(kc_directionParamRuleItem2);
                kcRuleList.Add(kc_directionRemarkParamRuleItem1);
                kcRuleList.Add(kc_directionRemarkParamRuleItem2);
                kcRuleList.Add(kc_calculationMeasuresParamRuleItem);
                kcRuleList.Add(kc_measureRemarkParamRuleItem);
                kcRuleList.Add(kc_tyfsKeyParamRuleItem);
                kcRuleList.Add(kc_tyfsNameParamRuleItem);
                kcRuleList.Add(kc_measureKeyParamRuleItem);
                kcRuleList.Add(kc_qWorkParamRuleItem);
                kcRuleList.Add(kc_wallThickParamRuleItem);
                kcRuleList.Add(kc_structWallParamRuleItem1);
                kcRuleList.Add(kc_structWallParamRuleItem2);
                kcRuleList.Add(kc_structWallParamRuleItem3);
                #endregion
            }
            root.Add(kcCalculationRule);

            #endregion
            // Serializes root to text, reloads it from a UTF-8 byte stream into an XmlDocument,
            // and saves it to path, creating or overwriting the file.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(new MemoryStream(Encoding.UTF8.GetBytes(root.ToString())));
            xmldoc.Save(path);
        }

        /// <summary>
        /// Writes only the Kc deduction rules, with KcCalculationRule itself as the root of the
        /// file instead of wrapped in DocumentElement. kcList is cleared and refilled with the same
        /// three rules as in CreateDedRuleXml, and no other list is touched.
        /// </summary>
        public static void CreateKcDedRuleXml(string path)
        {
            ProjectDeductionRule projectDedEnt = new ProjectDeductionRule();
            projectDedEnt.ProDedKey = System.Enum.GetName(typeof(ProjectDedKey), ProjectDedKey.TargetConsider);
            projectDedEnt.ProDedRuleName = "AAA";
            ProjectDeductionRule projectDedEnt1 = new ProjectDeductionRule();
            projectDedEnt1.ProDedKey = System.Enum.GetName(typeof(RemarkKey), RemarkKey.RemarkConsider);
            projectDedEnt1.ProDedRuleName = "BBB";
            ProjectDeductionRule projectDedEnt2 = new ProjectDeductionRule();
            projectDedEnt2.ProDedKey = System.Enum.GetName(typeof(TechnologyKey), TechnologyKey.TechnologyConsider);
            projectDedEnt2.ProDedRuleName = "CCC";
            kcList.Clear();
            kcList.Add(projectDedEnt);
            kcList.Add(projectDedEnt1);
            kcList.Add(projectDedEnt2);
            XElement kcCalculationRule = new XElement("KcCalculationRule");
            // Uses the same per-rule layout as CreateDedRuleXml: the rule's key goes into all
            // three key children and its text into all three rule children.
            foreach (var item in kcList)
            {
                XElement kcProjectDeductionRule = new XElement("KcProjectDeductionRule");
                XElement key2 = new XElement("Key");
                key2.Value = item.ProDedKey;
                XElement proDedRule1 = new XElement("ProDedRule");
                proDedRule1.Value = item.ProDedRuleName;
                XElement remarkKey1 = new XElement("RemarkKey");
                remarkKey1.Value = item.ProDedKey;
                XElement remarkRule1 = new XElement("RemarkRule");
                remarkRule1.Value = item.ProDedRuleName;
                XElement technologyKey1 = new XElement("TechnologyKey");
                technologyKey1.Value = item.ProDedKey;
                XElement technologyRule1 = new XElement("TechnologyRule");
                technologyRule1.Value = item.ProDedRuleName;
                kcProjectDeductionRule.Add(key2, proDedRule1, remarkKey1, remarkRule1, technologyKey1, technologyRule1);
                kcCalculationRule.Add(kcProjectDeductionRule);
            }
            // kcCalculationRule is saved directly, so the element written to path is the root of
            // the file.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(new MemoryStream(Encoding.UTF8.GetBytes(kcCalculationRule.ToString())));
            xmldoc.Save(path);
        }

        /// <summary>
        /// This writes the parameter file: WallThick items go directly under the root and all other
        /// kcRuleList items go under KcCalculation. wallRuleList is filled but not written, and
        /// kcRuleList is cleared first, so only this call's items are written.
        /// </summary>
        public static void CreateParamRuleXml(string path)
        {
            #region 工程量计算设置
           
            // Builds 16 Kc items and 3 WallAim items. Direction1 and Direction2 reuse the
            // KcCalculation rule value, and KcCalculationMeasures and KcCalMeasures share
            // SelectKchMeasureRule. ParamName becomes the text of the written ParamItem child.
            ProjectParameterRuleItem kc_calculationParamRuleItem = new ProjectParameterRuleItem();
            kc_calculationParamRuleItem.ParamName = "KcCalculation";
            kc_calculationParamRuleItem.ParamRule = ((int)CalculationUtils.QuantityKchRule).ToString();
            ProjectParameterRuleItem kc_calMeasuresParamRuleItem = new ProjectParameterRuleItem();
            kc_calMeasuresParamRuleItem.ParamName = "KcCalculationMeasures";
            kc_calMeasuresParamRuleItem.ParamRule = ((int)CalculationUtils.SelectKchMeasureRule).ToString();
            ProjectParameterRuleItem kc_direction1ParamRuleItem = new ProjectParameterRuleItem();
            kc_direction1ParamRuleItem.ParamName = "Direction1";
            kc_direction1ParamRuleItem.ParamRule = ((int)CalculationUtils.QuantityKchRule).ToString();
            ProjectParameterRuleItem kc_direction2ParamRuleItem = new ProjectParameterRuleItem();
            kc_direction2ParamRuleItem.ParamName = "Direction2";
            kc_direction2ParamRuleItem.ParamRule = ((int)CalculationUtils.QuantityKchRule).ToString();
            ProjectParameterRuleItem kc_directionRemarkParamRuleItem1 = new ProjectParameterRuleItem();
            kc_directionRemarkParamRuleItem1.ParamName = "Direction1Remark";
            kc_directionRemarkParamRuleItem1.ParamRule = ((int)CalculationUtils.QuantityKchRemarkRule).ToString();
            ProjectParameterRuleItem kc_directionRemarkParamRuleItem2 = new ProjectParameterRuleItem();
            kc_directionRemarkParamRuleItem2.ParamName = "Direction2Remark";
            kc_directionRemarkParamRuleItem2.ParamRule = ((int)CalculationUtils.QuantityKchRemarkRule).ToString();
            ProjectParameterRuleItem kc_calculationMeasuresParamRuleItem = new ProjectParameterRuleItem();
            kc_calculationMeasuresParamRuleItem.ParamName = "KcCalMeasures";
            kc_calculationMeasuresParamRuleItem.ParamRule = ((int)CalculationUtils.SelectKchMeasureRule).ToString();
            ProjectParameterRuleItem kc_measureRemarkParamRuleItem = new ProjectParameterRuleItem();
            kc_measureRemarkParamRuleItem.ParamName = "KcCalMeasuresRemark";
            kc_measureRemarkParamRuleItem.ParamRule = ((int)CalculationUtils.OutouMeasuresRemarkRule).ToString();
            ProjectParameterRuleItem kc_tyfsKeyParamRuleItem = new ProjectParameterRuleItem();
            kc_tyfsKeyParamRuleItem.ParamName = "KcTyfs";
            kc_tyfsKeyParamRuleItem.ParamRule = ((int)CalculationUtils.TyfsKeyRule).ToString();
            ProjectParameterRuleItem kc_tyfsNameParamRuleItem = new ProjectParameterRuleItem();
            kc_tyfsNameParamRuleItem.ParamName = "KcTyfsName";
            kc_tyfsNameParamRuleItem.ParamRule = ((int)CalculationUtils.TyfsNameRule).ToString();
            ProjectParameterRuleItem kc_measureKeyParamRuleItem = new ProjectParameterRuleItem();
            kc_measureKeyParamRuleItem.ParamName = "KcMeasureKey";
            kc_measureKeyParamRuleItem.ParamRule = ((int)CalculationUtils.SelectKchKeyRule).ToString();
            ProjectParameterRuleItem kc_qWorkParamRuleItem = new ProjectParameterRuleItem();
            kc_qWorkParamRuleItem.ParamName = "QWorkItem";
            kc_qWorkParamRuleItem.ParamRule = ((int)CalculationUtils.TyfsAbbreviationRule).ToString();
            ProjectParameterRuleItem kc_wallThickParamRuleItem = new ProjectParameterRuleItem();
            kc_wallThickParamRuleItem.ParamName = "WallThick";
            kc_wallThickParamRuleItem.ParamRule = ((int)CalculationUtils.WallThickRule).ToString();
            ProjectParameterRuleItem kc_structWallParamRuleItem1 = new ProjectParameterRuleItem();
            kc_structWallParamRuleItem1.ParamName = "StructWall";
            kc_structWallParamRuleItem1.ParamRule = ((int)CalculationUtils.QuantityStructWallRule).ToString();
            ProjectParameterRuleItem kc_structWallParamRuleItem2 = new ProjectParameterRuleItem();
            kc_structWallParamRuleItem2.ParamName = "StructWall";
            kc_structWallParamRuleItem2.ParamRule = ((int)CalculationUtils.QuantityStructWallRemarkRule).ToString();
            ProjectParameterRuleItem kc_structWallParamRuleItem3 = new ProjectParameterRuleItem();
            kc_structWallParamRuleItem3.ParamName = "StructWall";
            kc_structWallParamRuleItem3.ParamRule = ((int)CalculationUtils.QuantityStructWallTechnologyRule).ToString();
            // The three WallAim items go to wallRuleList rather than kcRuleList, so none of them
            // reaches the file.
            ProjectParameterRuleItem wallAimParamRuleItem1 = new ProjectParameterRuleItem();
            wallAimParamRuleItem1.ParamName = "WallAim";
            wallAimParamRuleItem1.ParamRule = ((int)CalculationUtils.WallQuantityAimRule).ToString();
            ProjectParameterRuleItem wallAimParamRuleItem2 = new ProjectParameterRuleItem();
            wallAimParamRuleItem2.ParamName = "WallAim";
            wallAimParamRuleItem2.ParamRule = ((int)CalculationUtils.WallQuantityAimRemarkRule).ToString();
            ProjectParameterRuleItem wallAimParamRuleItem3 = new ProjectParameterRuleItem();
            wallAimParamRuleItem3.ParamName = "WallAim";
            wallAimParamRuleItem3.ParamRule = ((int)CalculationUtils.WallQuantityAimTechnologyRule).ToString();
            kcRuleList.Clear();
            // The insertion order here is the order of KcParamValueSetRule elements in the written
            // KcCalculation section, minus the WallThick item.
            kcRuleList.Add(kc_calculationParamRuleItem);
            kcRuleList.Add(kc_calMeasuresParamRuleItem);
            kcRuleList.Add(kc_direction1ParamRuleItem);
            kcRuleList.Add(kc_direction2ParamRuleItem);
            kcRuleList.Add(kc_directionRemarkParamRuleItem1);
            kcRuleList.Add(kc_directionRemarkParamRuleItem2);
            kcRuleList.Add(kc_calculationMeasuresParamRuleItem);
            kcRuleList.Add(kc_measureRemarkParamRuleItem);
            kcRuleList.Add(kc_tyfsKeyParamRuleItem);
            kcRuleList.Add(kc_tyfsNameParamRuleItem);
            kcRuleList.Add(kc_measureKeyParamRuleItem);
            kcRuleList.Add(kc_qWorkParamRuleItem);
            kcRuleList.Add(kc_wallThickParamRuleItem);
            kcRuleList.Add(kc_structWallParamRuleItem1);
            kcRuleList.Add(kc_structWallParamRuleItem2);
            kcRuleList.Add(kc_structWallParamRuleItem3);
            wallRuleList.Add(wallAimParamRuleItem1);
            wallRuleList.Add(wallAimParamRuleItem2);
            wallRuleList.Add(wallAimParamRuleItem3);
            #endregion

            // The WallThick element is added directly to this root before KcCalculation, because
            // KcCalculation is added only after the loop finishes.
            XElement root = new XElement("DocumentElement");
            
 
            #region 砼项

            XElement kcCalculationRule = new XElement("KcCalculation");
            foreach (var item in kcRuleList)
            {

                // Of the 16 items, exactly one has ParamName WallThick, so the file gets one
                // WallThickParamValueSet and 15 KcParamValueSetRule elements, three of which have
                // ParamItem StructWall.
                if (item.ParamName == "WallThick")
                {
                    XElement kcParamValueSetRule = new XElement("WallThickParamValueSet");
                    XElement paramItem = new XElement("ParamItem");
                    paramItem.Value = item.ParamName;
                    XElement paramState = new XElement("ParamState");
                    // bool.ToString writes True with a capital T, and ParamValue is the fixed text
                    // 20 for every item in both branches.
                    paramState.Value = true.ToString();
                    XElement paramValue = new XElement("ParamValue");
                    paramValue.Value = "20";
                    XElement paramRule = new XElement("WallThickParamRule");
                    paramRule.Value = item.ParamRule;
                    kcParamValueSetRule.Add(paramItem, paramState, paramValue, paramRule);
                    root.Add(kcParamValueSetRule);
                }
                else
                {
                    XElement kcParamValueSetRule = new XElement("KcParamValueSetRule");
                    XElement paramItem = new XElement("ParamItem");
                    paramItem.Value = item.ParamName;
                    XElement paramState = new XElement("ParamState");
                    paramState.Value = true.ToString();
                    XElement paramValue = new XElement("ParamValue");
                    paramValue.Value = "20";
                    // The rule goes into a KcSingVariable child, which is the name
                    // GetParamRuleData reads for KcCalculation entries; ParamState and ParamValue
                    // are written but not read there.
                    XElement SteelBarProtectRule = new XElement("KcSingVariable");
                    SteelBarProtectRule.Value = item.ParamRule;
                    kcParamValueSetRule.Add(paramItem, paramState, paramValue, SteelBarProtectRule);
                    kcCalculationRule.Add(kcParamValueSetRule);
                }
            }
           

            root.Add(kcCalculationRule);

            #endregion

            // Saves through the same XmlDocument step as the other writers, so path is created or
            // overwritten with DocumentElement as its root.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(new MemoryStream(Encoding.UTF8.GetBytes(root.ToString())));
            xmldoc.Save(path);
        }
    }
}
