/*
 * Reads the calculation-rule XML files into entity lists for the project wizard. Each static
 * method loads the whole file with XElement.Load, walks fixed section names directly under the
 * root, and turns each matching child element into one or three entries. Sections are visited in a
 * fixed order, so the output order follows the code, not the file. GetDedData and GetKcDedData
 * build ProjectDeductionRule lists, GetParamRuleData builds ProjectParameterRuleItem lists, and
 * GetFunctionDatas turns Function elements into PropertyData. The class has no fields, so no
 * method keeps state between calls.
 */
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.XElementModel;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;
using Microsoft.Practices.Prism.Commands;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.XmlDatas
{
    /// <summary>
    /// Inside this namespace the name XmlReader resolves to this class rather than
    /// System.Xml.XmlReader, so code here that wants the framework reader must write its full name.
    /// </summary>
    public class XmlReader
    {
        /// <summary>
        /// 获取当前工程量计算规则扣减表数据
        /// </summary>
        /// <param name="path">xml路径</param>
        /// <returns></returns>
        public static IDictionary<bool, IList<ProjectDeductionRule>> GetDedData(string path)
        {
            // The result has exactly two entries. Key true holds every rule found in the file; key
            // false holds list1, which nothing below fills, so it is always an empty list.
            IDictionary<bool, IList<ProjectDeductionRule>> dicTemp = new Dictionary<bool, IList<ProjectDeductionRule>>();
            IList<ProjectDeductionRule> list = new List<ProjectDeductionRule>();
            IList<ProjectDeductionRule> list1 = new List<ProjectDeductionRule>();
            // Parses the whole file at once; a missing file or malformed XML throws here before
            // anything is collected.
            XElement root = XElement.Load(path);

            // These variables are reassigned with new objects on every inner iteration, so each
            // list entry is a separate object even though the variables live for the whole method.
            ProjectDeductionRule kcAim = null;
            ProjectDeductionRule kcAimRemark = null;
            ProjectDeductionRule kcTechnology = null;
            ProjectDeductionRule wallRuleAim = null;
            ProjectDeductionRule wallRuleTechnology = null;
            ProjectDeductionRule wallRuleAimRemark = null;
            ProjectDeductionRule pillarAim = null;
            ProjectDeductionRule pillarAimRemark = null;
            ProjectDeductionRule pillarTechnology = null;
            ProjectDeductionRule frameKickAim = null;
            ProjectDeductionRule frameKickAimRemark = null;
            ProjectDeductionRule frameKickTechnology = null;
            ProjectDeductionRule baseRuleAim = null;
            ProjectDeductionRule baseRuleAimRemark = null;
            ProjectDeductionRule baseRuleTechnology = null;

            // Elements looks only at direct children of root with this exact, case-sensitive name.
            // A section nested deeper or spelled differently is skipped without error, and several
            // sections with the same name are all read in file order.
            foreach (var ele in root.Elements("KcCalculationRule"))
            {
                if (ele.Name == "KcCalculationRule")
                {
                    // Each KcProjectDeductionRule becomes three entries, added in aim, remark,
                    // technology order. All six children must exist: Element returns null for a
                    // missing one, reading Value on it throws NullReferenceException, and the
                    // method then returns nothing.
                    foreach (var element in ele.Elements("KcProjectDeductionRule"))
                    {
                        kcAim = new ProjectDeductionRule();
                        kcAimRemark = new ProjectDeductionRule();
                        kcTechnology = new ProjectDeductionRule();

                        kcAim.ProDedKey = element.Element("Key").Value;
                        kcAim.ProDedRuleName = element.Element("ProDedRule").Value;

                        // The remark and technology pairs reuse the ProDedKey and ProDedRuleName
                        // fields, so callers can tell the three entries apart only by their
                        // position within each triple.
                        kcAimRemark.ProDedKey = element.Element("RemarkKey").Value;
                        kcAimRemark.ProDedRuleName = element.Element("RemarkRule").Value;

                        kcTechnology.ProDedKey = element.Element("TechnologyKey").Value;
                        kcTechnology.ProDedRuleName = element.Element("TechnologyRule").Value;

                        list.Add(kcAim);
                        list.Add(kcAimRemark);
                        list.Add(kcTechnology);

                    }
                }
            }
            // Pillar rules come after the Kc rules in the result, wherever they sit in the file.
            // The section name must match PillarCaliculationRule exactly, letter for letter.
            foreach (var ele in root.Elements("PillarCaliculationRule"))
            {
                if (ele.Name.ToString() == "PillarCaliculationRule")
                {
                    foreach (var element in ele.Elements("PillarProjectDeductionRule"))
                    {
                        pillarAim = new ProjectDeductionRule();
                        pillarAimRemark = new ProjectDeductionRule();
                        pillarTechnology = new ProjectDeductionRule();

                        pillarAim.ProDedKey = element.Element("Key").Value;
                        pillarAim.ProDedRuleName = element.Element("ProDedRule").Value;

                        pillarAimRemark.ProDedKey = element.Element("RemarkKey").Value;
                        pillarAimRemark.ProDedRuleName = element.Element("RemarkRule").Value;

                        pillarTechnology.ProDedKey = element.Element("TechnologyKey").Value;
                        pillarTechnology.ProDedRuleName = element.Element("TechnologyRule").Value;

                        list.Add(pillarAim);
                        list.Add(pillarAimRemark);
                        list.Add(pillarTechnology);
                    }
                }
            }
            // Wall triples come third, after Kc and Pillar, even when the file lists the wall
            // section first. Each one needs the same six children.
            foreach (var ele in root.Elements("WallCaliculationRule"))
            {
                if (ele.Name.ToString() == "WallCaliculationRule")
                {
                    foreach (var element in ele.Elements("WallProjectDeductionRule"))
                    {
                        wallRuleAim = new ProjectDeductionRule();
                        wallRuleAimRemark = new ProjectDeductionRule();
                        wallRuleTechnology = new ProjectDeductionRule();

                        wallRuleAim.ProDedKey = element.Element("Key").Value;
                        wallRuleAim.ProDedRuleName = element.Element("ProDedRule").Value;

                        wallRuleAimRemark.ProDedKey = element.Element("RemarkKey").Value;
                        wallRuleAimRemark.ProDedRuleName = element.Element("RemarkRule").Value;

                        wallRuleTechnology.ProDedKey = element.Element("TechnologyKey").Value;
                        wallRuleTechnology.ProDedRuleName = element.Element("TechnologyRule").Value;

                        list.Add(wallRuleAim);
                        list.Add(wallRuleAimRemark);
                        list.Add(wallRuleTechnology);
                    }
                }
            }
            // FrameKick triples come fourth and follow the same six-child layout.
            foreach (var ele in root.Elements("FrameKickCaliculationRule"))
            {
                if (ele.Name.ToString() == "FrameKickCaliculationRule")
                {
                    foreach (var element in ele.Elements("FrameKickProjectDeductionRule"))
                    {
                        frameKickAim = new ProjectDeductionRule();
                        frameKickAimRemark = new ProjectDeductionRule();
                        frameKickTechnology = new ProjectDeductionRule();

                        frameKickAim.ProDedKey = element.Element("Key").Value;
                        frameKickAim.ProDedRuleName = element.Element("ProDedRule").Value;

                        frameKickAimRemark.ProDedKey = element.Element("RemarkKey").Value;
                        frameKickAimRemark.ProDedRuleName = element.Element("RemarkRule").Value;

                        frameKickTechnology.ProDedKey = element.Element("TechnologyKey").Value;
                        frameKickTechnology.ProDedRuleName = element.Element("TechnologyRule").Value;

                        list.Add(frameKickAim);
                        list.Add(frameKickAimRemark);
                        list.Add(frameKickTechnology);
                    }
                }
            }
            // Base rules come last. Their child element is BaseRuleProDedRule rather than a name
            // ending in ProjectDeductionRule, so files must use that exact name.
            foreach (var ele in root.Elements("BaseRuleCalculationRule"))
            {
                if (ele.Name.ToString() == "BaseRuleCalculationRule")
                {
                    foreach (var element in ele.Elements("BaseRuleProDedRule"))
                    {
                        baseRuleAim = new ProjectDeductionRule();
                        baseRuleAimRemark = new ProjectDeductionRule();
                        baseRuleTechnology = new ProjectDeductionRule();

                        baseRuleAim.ProDedKey = element.Element("Key").Value;
                        baseRuleAim.ProDedRuleName = element.Element("ProDedRule").Value;

                        baseRuleAimRemark.ProDedKey = element.Element("RemarkKey").Value;
                        baseRuleAimRemark.ProDedRuleName = element.Element("RemarkRule").Value;

                        baseRuleTechnology.ProDedKey = element.Element("TechnologyKey").Value;
                        baseRuleTechnology.ProDedRuleName = element.Element("TechnologyRule").Value;

                        list.Add(baseRuleAim);
                        list.Add(baseRuleAimRemark);
                        list.Add(baseRuleTechnology);
                    }
                }
            }

            // Example: one KcProjectDeductionRule and two WallProjectDeductionRule elements give a
            // true list of 9 entries, the Kc triple first and then the two wall triples in file
            // order.
            bool kc = true;
            dicTemp.Add(kc, list);
            bool mc = false;
            dicTemp.Add(mc, list1);
            return dicTemp;
        }
        /// <summary>
        /// 获取当前工程量计算规则扣减表数据(抗浸水砼)
        /// </summary>
        /// <param name="path">xml路径</param>
        /// <returns></returns>
        public static IList<ProjectDeductionRule> GetKcDedData(string path)
        {
            // Reads only the Kc deduction section. It matches the Kc part of GetDedData step for
            // step but returns the list itself rather than a dictionary.
            IList<ProjectDeductionRule> list = new List<ProjectDeductionRule>();
            XElement root = XElement.Load(path);
            ProjectDeductionRule aim = null;
            ProjectDeductionRule aimRemark = null;
            ProjectDeductionRule technology = null;
            // KcCalculationRule must be a direct child of the loaded root element. If the root
            // element itself has that name, Elements does not match it.
            foreach (var ele in root.Elements("KcCalculationRule"))
            {
                if (ele.Name == "KcCalculationRule")
                {
                    foreach (var element in ele.Elements("KcProjectDeductionRule"))
                    {
                        aim = new ProjectDeductionRule();
                        aimRemark = new ProjectDeductionRule();
                        technology = new ProjectDeductionRule();

                        aim.ProDedKey = element.Element("Key").Value;
                        aim.ProDedRuleName = element.Element("ProDedRule").Value;

                        aimRemark.ProDedKey = element.Element("RemarkKey").Value;
                        aimRemark.ProDedRuleName = element.Element("RemarkRule").Value;

                        technology.ProDedKey = element.Element("TechnologyKey").Value;
                        technology.ProDedRuleName = element.Element("TechnologyRule").Value;

                        list.Add(aim);
                        list.Add(aimRemark);
                        list.Add(technology);
                    }
                }
            }
            // Returns an empty list when no matching section exists; otherwise each matched
            // element adds exactly three entries.
            return list;

        }
        /// <summary>
        /// 获取当前工程量计算规则参数设置数据
        /// </summary>
        /// <param name="path">xml路径</param>
        /// <returns></returns>
        public static IDictionary<bool, IList<ProjectParameterRuleItem>> GetParamRuleData(string path)
        {

            // As in GetDedData, key true maps to the filled list and key false to list1, which
            // stays empty.
            IDictionary<bool, IList<ProjectParameterRuleItem>> dicTemp = new Dictionary<bool, IList<ProjectParameterRuleItem>>();
            IList<ProjectParameterRuleItem> list = new List<ProjectParameterRuleItem>();
            IList<ProjectParameterRuleItem> list1 = new List<ProjectParameterRuleItem>();

            // The file is parsed once here, and every section below reads from this one root.
            XElement root = XElement.Load(path);
            // Each variable is reassigned with a new item before every Add, so list entries never
            // refer to the same object.
            ProjectParameterRuleItem wallAim = null;
            ProjectParameterRuleItem wallAimRemark = null;
            ProjectParameterRuleItem wallTechnology = null;
            ProjectParameterRuleItem holeAim = null;
            ProjectParameterRuleItem holeRemark = null;
            ProjectParameterRuleItem holeTechnology = null;
            ProjectParameterRuleItem kcCalculation = null;
            ProjectParameterRuleItem kcCalMeasures = null;
            ProjectParameterRuleItem kcDirection1 = null;
            ProjectParameterRuleItem kcDirection2 = null;
            ProjectParameterRuleItem kcDirectionRemark1 = null;
            ProjectParameterRuleItem kcDirectionRemark2 = null;
            ProjectParameterRuleItem kcMeasureRemark = null;
            ProjectParameterRuleItem kcMeasureKey = null;
            ProjectParameterRuleItem kcTyfsAbbr = null;
            ProjectParameterRuleItem kcTyfsKey = null;
            ProjectParameterRuleItem kcTyfsName = null;
            ProjectParameterRuleItem lengthRemark = null;
            ProjectParameterRuleItem previewRework = null;
            ProjectParameterRuleItem rebarElem = null;
            ProjectParameterRuleItem rebarRemark = null;
            ProjectParameterRuleItem structWallAim = null;
            ProjectParameterRuleItem structWallRemark = null;
            ProjectParameterRuleItem structWallTechnology = null;
            ProjectParameterRuleItem wallThick = null;
            ProjectParameterRuleItem newRebar = null;
            ProjectParameterRuleItem rebarMeasureRemark = null;
            ProjectParameterRuleItem rebarMeasureName = null;
            ProjectParameterRuleItem rebarMeasureKey = null;
            ProjectParameterRuleItem flatMeasureRemark = null;
            ProjectParameterRuleItem flatMeasureName = null;
            ProjectParameterRuleItem flatMeasureKey = null;


            // KcCalculation holds the KcParamValueSetRule elements that
            // XmlWriter.CreateParamRuleXml writes, and each one gives an item built from ParamItem
            // and KcSingVariable. Those elements also contain ParamState and ParamValue, which are
            // not read here.
            foreach (var ele in root.Elements("KcCalculation"))
            {
                if (ele.Name == "KcCalculation")
                {
                    foreach (var element in ele.Elements("KcParamValueSetRule"))
                    {
                        kcCalculation = new ProjectParameterRuleItem();
                        kcCalculation.ParamName = element.Element("ParamItem").Value;
                        kcCalculation.ParamRule = element.Element("KcSingVariable"). Value;
                        list.Add(kcCalculation);
                    }
                }
            }
            // Each section from here on follows one pattern: a fixed section name, a fixed child
            // name, ParamItem for the name and one section-specific child for the rule. Because
            // sections are read in code order, these items always follow the KcCalculation items,
            // whatever the file order.
            foreach (var ele in root.Elements("KcCalculationMeasures"))
            {
                if (ele.Name.ToString() == "KcCalculationMeasures")
                {
                    foreach (var element in ele.Elements("KcCalMeasuresParam"))
                    {
                        kcCalMeasures = new ProjectParameterRuleItem();
                        kcCalMeasures.ParamName = element.Element("ParamItem").Value;
                        kcCalMeasures.ParamRule = element.Element("SelectKchandRule").Value;
                        list.Add(kcCalMeasures);
                    }
                }
            }
            // Direction1 and Direction2 each take their rule from a child named after the section,
            // Direction1ParamRule and Direction2ParamRule.
            foreach (var ele in root.Elements("Direction1"))
            {
                if (ele.Name.ToString() == "Direction1")
                {
                    foreach (var element in ele.Elements("Direction1ParamValueSet"))
                    {
                        kcDirection1 = new ProjectParameterRuleItem();
                        kcDirection1.ParamName = element.Element("ParamItem").Value;
                        kcDirection1.ParamRule = element.Element("Direction1ParamRule").Value;
                        list.Add(kcDirection1);
                    }
                }
            }
            foreach (var ele in root.Elements("Direction2"))
            {
                if (ele.Name.ToString() == "Direction2")
                {
                    foreach (var element in ele.Elements("Direction2ParamValueSet"))
                    {
                        kcDirection2 = new ProjectParameterRuleItem();
                        kcDirection2.ParamName = element.Element("ParamItem").Value;
                        kcDirection2.ParamRule = element.Element("Direction2ParamRule").Value;
                        list.Add(kcDirection2);
                    }
                }
            }
            // The two direction remark sections are read separately; a file that contains only one
            // of them simply contributes no items for the other.
            foreach (var ele in root.Elements("Direction1Remark"))
            {
                if (ele.Name.ToString() == "Direction1Remark")
                {
                    foreach (var element in ele.Elements("Direction1RemarkParamValueSet"))
                    {
                        kcDirectionRemark1 = new ProjectParameterRuleItem();
                        kcDirectionRemark1.ParamName = element.Element("ParamItem").Value;
                        kcDirectionRemark1.ParamRule = element.Element("Direction1RemarkParamRule").Value;
                        list.Add(kcDirectionRemark1);
                    }
                }
            }
            foreach (var ele in root.Elements("Direction2Remark"))
            {
                if (ele.Name.ToString() == "Direction2Remark")
                {
                    foreach (var element in ele.Elements("Direction2RemarkParamValueSet"))
                    {
                        kcDirectionRemark2 = new ProjectParameterRuleItem();
                        kcDirectionRemark2.ParamName = element.Element("ParamItem").Value;
                        kcDirectionRemark2.ParamRule = element.Element("Direction2RemarkParamRule").Value;
                        list.Add(kcDirectionRemark2);
                    }
                }
            }
            // The rule child here is named KcCalMeasuresRemarkrRule. A file that spells it any
            // other way makes Element return null, and reading its Value throws.
            foreach (var ele in root.Elements("KcCalMeasuresRemark"))
            {
                if (ele.Name.ToString() == "KcCalMeasuresRemark")
                {
                    foreach (var element in ele.Elements("KcCalMeasuresParamRemark"))
                    {
                        kcMeasureRemark = new ProjectParameterRuleItem();
                        kcMeasureRemark.ParamName = element.Element("ParamItem").Value;
                        kcMeasureRemark.ParamRule = element.Element("KcCalMeasuresRemarkrRule").Value;
                        list.Add(kcMeasureRemark);
                    }
                }
            }
            // KcTyfs, KcTyfsName and KcMeasureKey each add one item per child element, in that
            // order.
            foreach (var ele in root.Elements("KcTyfs"))
            {
                if (ele.Name.ToString() == "KcTyfs")
                {
                    foreach (var element in ele.Elements("KcTyfsKeyRule"))
                    {
                        kcTyfsKey = new ProjectParameterRuleItem();
                        kcTyfsKey.ParamName = element.Element("ParamItem").Value;
                        kcTyfsKey.ParamRule = element.Element("KcTyfsKeyRules").Value;
                        list.Add(kcTyfsKey);
                    }
                }
            }
            foreach (var ele in root.Elements("KcTyfsName"))
            {
                if (ele.Name.ToString() == "KcTyfsName")
                {
                    foreach (var element in ele.Elements("KcTyfsNameRule"))
                    {
                        kcTyfsName = new ProjectParameterRuleItem();
                        kcTyfsName.ParamName = element.Element("ParamItem").Value;
                        kcTyfsName.ParamRule = element.Element("KcTyfsNameRules").Value;
                        list.Add(kcTyfsName);
                    }
                }
            }
            foreach (var ele in root.Elements("KcMeasureKey"))
            {
                if (ele.Name.ToString() == "KcMeasureKey")
                {
                    foreach (var element in ele.Elements("KcCalMeasuresParamKey"))
                    {
                        kcMeasureKey = new ProjectParameterRuleItem();
                        kcMeasureKey.ParamName = element.Element("ParamItem").Value;
                        kcMeasureKey.ParamRule = element.Element("KcMeasureKeyRegulations").Value;
                        list.Add(kcMeasureKey);
                    }
                }
            }
            // QWorkItem entries go through the kcTyfsAbbr variable and take their rule from
            // SingParamSet.
            foreach (var ele in root.Elements("QWorkItem"))
            {
                if (ele.Name.ToString() == "QWorkItem")
                {
                    foreach (var element in ele.Elements("QWorkSetParamValueSet"))
                    {
                        kcTyfsAbbr = new ProjectParameterRuleItem();
                        kcTyfsAbbr.ParamName = element.Element("ParamItem").Value;
                        kcTyfsAbbr.ParamRule = element.Element("SingParamSet").Value;
                        list.Add(kcTyfsAbbr);
                    }
                }
            }
            // One item per WallThickParamValueSet inside a WallThick section, with the rule taken
            // from WallThickParamRule.
            foreach (var ele in root.Elements("WallThick"))
            {
                if (ele.Name.ToString() == "WallThick")
                {
                    foreach (var element in ele.Elements("WallThickParamValueSet"))
                    {
                        wallThick = new ProjectParameterRuleItem();
                        wallThick.ParamName = element.Element("ParamItem").Value;
                        wallThick.ParamRule = element.Element("WallThickParamRule").Value;
                        list.Add(wallThick);
                    }
                }
            }
            // Each StructWall element gives three items: ParamItem is paired with KcStructWallAim,
            // ParamItem1 with KcStructWallRemark and ParamItem2 with KcStructWallTechnology. All
            // six children are required.
            foreach (var ele in root.Elements("StructWall"))
            {
                if (ele.Name.ToString() == "StructWall")
                {
                    foreach (var element in ele.Elements("StructWallParamValueSet"))
                    {
                        structWallAim = new ProjectParameterRuleItem();
                        structWallRemark = new ProjectParameterRuleItem();
                        structWallTechnology = new ProjectParameterRuleItem();

                        structWallAim.ParamName = element.Element("ParamItem").Value;
                        structWallAim.ParamRule = element.Element("KcStructWallAim").Value;

                        structWallRemark.ParamName = element.Element("ParamItem1").Value;
                        structWallRemark.ParamRule = element.Element("KcStructWallRemark").Value;

                        structWallTechnology.ParamName = element.Element("ParamItem2").Value;
                        structWallTechnology.ParamRule = element.Element("KcStructWallTechnology").Value;
                        list.Add(structWallAim);
                        list.Add(structWallRemark);
                        list.Add(structWallTechnology);
                    }
                }
            }
            // WallAim uses the same three-item pattern with WallAimParamRule,
            // WallAimRemarkParamRule and WallTechnologyParamRule, added in that order.
            foreach (var ele in root.Elements("WallAim"))
            {
                if (ele.Name.ToString() == "WallAim")
                {
                    foreach (var element in ele.Elements("WallAimParamValueSet"))
                    {
                        wallAim = new ProjectParameterRuleItem();
                        wallAimRemark = new ProjectParameterRuleItem();
                        wallTechnology = new ProjectParameterRuleItem();

                        wallAim.ParamName = element.Element("ParamItem").Value;
                        wallAim.ParamRule = element.Element("WallAimParamRule").Value;

                        wallAimRemark.ParamName = element.Element("ParamItem1").Value;
                        wallAimRemark.ParamRule = element.Element("WallAimRemarkParamRule").Value;

                        wallTechnology.ParamName = element.Element("ParamItem2").Value;
                        wallTechnology.ParamRule = element.Element("WallTechnologyParamRule").Value;
                        list.Add(wallAim);
                        list.Add(wallAimRemark);
                        list.Add(wallTechnology);
                    }
                }
            }
            // HoleAim also gives three items per element, in aim, remark, technology order.
            foreach (var ele in root.Elements("HoleAim"))
            {
                if (ele.Name.ToString() == "HoleAim")
                {
                    foreach (var element in ele.Elements("HoleAimParamValueSet"))
                    {
                        holeAim = new ProjectParameterRuleItem();
                        holeRemark = new ProjectParameterRuleItem();
                        holeTechnology = new ProjectParameterRuleItem();

                        holeAim.ParamName = element.Element("ParamItem").Value;
                        holeAim.ParamRule = element.Element("HoleAimParamRule").Value;

                        holeRemark.ParamName = element.Element("ParamItem1").Value;
                        holeRemark.ParamRule = element.Element("HoleAimRemarkParamRule").Value;

                        holeTechnology.ParamName = element.Element("ParamItem2").Value;
                        holeTechnology.ParamRule = element.Element("HoleTechnologyParamRule").Value;

                        list.Add(holeAim);
                        list.Add(holeRemark);
                        list.Add(holeTechnology);
                    }
                }
            }
            // LengthRemark, PreviewRework, SteelBarElem and SteelBarLenRemark each return to one
            // item per element.
            foreach (var ele in root.Elements("LengthRemark"))
            {
                if (ele.Name.ToString() == "LengthRemark")
                {
                    foreach (var element in ele.Elements("LengthRemarkParamValueSet"))
                    {
                        lengthRemark = new ProjectParameterRuleItem();
                        lengthRemark.ParamName = element.Element("ParamItem").Value;
                        lengthRemark.ParamRule = element.Element("LengthRemarkParamRule").Value;
                        list.Add(lengthRemark);
                    }
                }
            }
            foreach (var ele in root.Elements("PreviewRework"))
            {
                if (ele.Name.ToString() == "PreviewRework")
                {
                    foreach (var element in ele.Elements("PreviewReworkParamValueSet"))
                    {
                        previewRework = new ProjectParameterRuleItem();
                        previewRework.ParamName = element.Element("ParamItem").Value;
                        previewRework.ParamRule = element.Element("PreviewReworkParamRule").Value;
                        list.Add(previewRework);
                    }
                }
            }
            foreach (var ele in root.Elements("SteelBarElem"))
            {
                if (ele.Name.ToString() == "SteelBarElem")
                {
                    foreach (var element in ele.Elements("SteelBarElemParamValueSet"))
                    {
                        rebarElem = new ProjectParameterRuleItem();
                        rebarElem.ParamName = element.Element("ParamItem").Value;
                        rebarElem.ParamRule = element.Element("SteelBarElemParamRule").Value;
                        list.Add(rebarElem);
                    }
                }
            }
            foreach (var ele in root.Elements("SteelBarLenRemark"))
            {
                if (ele.Name.ToString() == "SteelBarLenRemark")
                {
                    foreach (var element in ele.Elements("SteelBarLenRemarkParamValueSet"))
                    {
                        rebarRemark = new ProjectParameterRuleItem();
                        rebarRemark.ParamName = element.Element("ParamItem").Value;
                        rebarRemark.ParamRule = element.Element("SteelBarLenRemarkParamRule").Value;
                        list.Add(rebarRemark);
                    }
                }
            }
            // NewRebarConfiguration is the only section that also fills CustomParam and Param.
            foreach (var ele in root.Elements("NewRebarConfiguration"))
            {
                if (ele.Name.ToString() == "NewRebarConfiguration")
                {
                    foreach (var element in ele.Elements("NewRebarParamValueSet"))
                    {
                        newRebar = new ProjectParameterRuleItem();
                        newRebar.ParamName = element.Element("ParamItem").Value;
                        // ParamRule and Param both get the text of SelectNewHorRuleinfo; Value is
                        // already a string, so the ToString call returns the same text.
                        // CustomParam comes from TextBoxHori, which must also be present.
                        newRebar.ParamRule = element.Element("SelectNewHorRuleinfo").Value.ToString();
                        newRebar.CustomParam = element.Element("TextBoxHori").Value;
                        newRebar.Param = element.Element("SelectNewHorRuleinfo").Value;
                        list.Add(newRebar);
                    }
                }
            }
            //rebarMeasureRemark/rebarMeasureName/rebarMeasureKey
            foreach (var ele in root.Elements("SteelBarMeasuresRemark"))
            {
                // The three SteelBarMeasures sections are read in Remark, Name, Key order, adding
                // one item per element each.
                if (ele.Name.ToString() == "SteelBarMeasuresRemark")
                {
                    foreach (var element in ele.Elements("SteelBarMeasureRemarkParamValueSet"))
                    {
                        rebarMeasureRemark = new ProjectParameterRuleItem();
                        rebarMeasureRemark.ParamName = element.Element("ParamItem").Value;
                        rebarMeasureRemark.ParamRule = element.Element("SelectMeasureRemarkRuleNewRebar").Value;
                        list.Add(rebarMeasureRemark);
                    }
                }
            }

            foreach (var ele in root.Elements("SteelBarMeasuresName"))
            {
                if (ele.Name.ToString() == "SteelBarMeasuresName")
                {
                    foreach (var element in ele.Elements("SteelBarMeasureNameParamValueSet"))
                    {
                        rebarMeasureName = new ProjectParameterRuleItem();
                        rebarMeasureName.ParamName = element.Element("ParamItem").Value;
                        rebarMeasureName.ParamRule = element.Element("SelectMeasureRuleNewRebar").Value;
                        list.Add(rebarMeasureName);
                    }
                }
            }

            foreach (var ele in root.Elements("SteelBarMeasuresKey"))
            {
                if (ele.Name.ToString() == "SteelBarMeasuresKey")
                {
                    foreach (var element in ele.Elements("SteelBarMeasureKeyParamValueSet"))
                    {
                        rebarMeasureKey = new ProjectParameterRuleItem();
                        rebarMeasureKey.ParamName = element.Element("ParamItem").Value;
                        rebarMeasureKey.ParamRule = element.Element("SelectMeasureKeyRuleNewRebar").Value;
                        list.Add(rebarMeasureKey);
                    }
                }
            }
            //flatMeasureRemark/flatMeasureName/flatMeasureKey
            foreach (var ele in root.Elements("SteelFlatMeasuresRemark"))
            {
                // The SteelFlatMeasures sections are split the same three ways, again read in
                // Remark, Name, Key order, and they end the list.
                if (ele.Name.ToString() == "SteelFlatMeasuresRemark")
                {
                    foreach (var element in ele.Elements("SteelFlatMeasureRemarkParamValueSet"))
                    {
                        flatMeasureRemark = new ProjectParameterRuleItem();
                        flatMeasureRemark.ParamName = element.Element("ParamItem").Value;
                        flatMeasureRemark.ParamRule = element.Element("SteelFlatMeasureRemarkRuleFotNewRebar").Value;
                        list.Add(flatMeasureRemark);
                    }
                }
            }

            foreach (var ele in root.Elements("SteelFlatMeasuresName"))
            {
                if (ele.Name.ToString() == "SteelFlatMeasuresName")
                {
                    foreach (var element in ele.Elements("SteelFlatMeasureNameParamValueSet"))
                    {
                        flatMeasureName = new ProjectParameterRuleItem();
                        flatMeasureName.ParamName = element.Element("ParamItem").Value;
                        flatMeasureName.ParamRule = element.Element("SteelFlatMeasureNameRuleNewRebar").Value;
                        list.Add(flatMeasureName);
                    }
                }
            }
            foreach (var ele in root.Elements("SteelFlatMeasuresKey"))
            {
                if (ele.Name.ToString() == "SteelFlatMeasuresKey")
                {
                    foreach (var element in ele.Elements("SteelFlatMeasureKeyParamValueSet"))
                    {
                        flatMeasureKey = new ProjectParameterRuleItem();
                        flatMeasureKey.ParamName = element.Element("ParamItem").Value;
                        flatMeasureKey.ParamRule = element.Element("SteelFlatMeasureKeyRuleNewRebar").Value;
                        list.Add(flatMeasureKey);
                    }
                }
            }
            // Example: a file with one KcCalculation holding 15 KcParamValueSetRule elements plus
            // one StructWall with a single StructWallParamValueSet gives 18 items under true: the
            // 15 first, then the three StructWall items. Sections missing from the file add
            // nothing.
            dicTemp.Add(true, list);
            dicTemp.Add(false, list1);
            return dicTemp;
        }


        /// <summary>
        /// Turns each Function element under root into a PropertyData. FunName becomes
        /// PropertyName, and the Value children, in file order, are passed through
        /// ToCommandViewModels to become Datas.
        /// </summary>
        public static IList<PropertyData> GetFunctionDatas(string path)
        {
            // Gathers plain Function objects first, then converts all of them in one projection at
            // the end; the ToList there runs that projection before returning.
            var allFunctions = new List<Function>();

            XElement root = XElement.Load(path);
            foreach (var element in root.Elements("Function"))
            {
                var function = new Function();
                // FunName is required; a Function element without it throws NullReferenceException
                // here.
                function.FunctionName = element.Element("FunName").Value;
                // Data starts empty, so a Function with no Value children still yields a
                // PropertyData, built from an empty list.
                function.Data = new List<string>();
                //再从Function元素中遍历，把Value元素保存进function变量
                foreach (var element2 in element.Elements("Value"))
                {
                    function.Data.Add(element2.Value);
                }
                //function变量的Data保存好后，添加到总的function队列中
                allFunctions.Add(function);
            }
            //最后把所有找到的保存到总队列的functions中
            return allFunctions.Select(function =>
               new PropertyData()
               {
                   PropertyName = function.FunctionName,
                   Datas = function.Data.ToCommandViewModels()
               }).ToList();
        }
    }
}
