/*
 * Finds one door or window casing panel whose sub-item table names match the rule component's
 * KW_COMMON_NAME and KW_INDEX_NAME values. It fills that panel's Dimension and Location entries
 * from its own geometry and from the host wall's sketch profile, then adds the panel to the
 * result. The search walks the instances named by the rule's open-type property and goes down
 * through first children of each casing's sub-instances. With no match, the method returns false
 * and adds nothing; otherwise it returns true.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.Helper;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Invoking;

namespace BriraLin.RAC.ParameterCalculators.QiangCalculators {
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.QIANG, "KGZFF")]
    public class QiangKgzffCalculator : BaseParameterCalculator, IParameterCalculator {
        #region IParameterCalculator 成员

        public bool Calculate(ProjectParameterRuleItem rule, InterResult result, CalculatorOptions options) {
            options.GraphStore.CurrentCommon = "" + SelIndex.StandardRules;
            var commonName = rule.Component.Of(ActionCategory.KW_COMMON_NAME).ToString();
            var indexName = rule.Component.Of(ActionCategory.KW_INDEX_NAME).ToString();
            // Candidate instances are matched by Name against this property value.
            var openingPropName = rule.Component.Prop("open-type");
            var components = (from c in SolidMixUtility.Instance.GetModelInstance()
                              where c.Name == openingPropName
                              select c).ToList();
            ModelInstance insideComp = null;
            foreach (var component in components) {
                // Only DOORCASING and WINDOWCASING instances are searched; other named instances
                // are passed over.
                if (component.TypeName == ComponentType.DOORCASING.ToString() ||
                    component.TypeName == ComponentType.WINDOWCASING.ToString()) {
                    Console.WriteLine(" >> to find child of " + component.TypeName + " " + component.Id);
                    var subComponents = SolidMixUtility.Instance.GetSubModelInstances(component).ToList();
                    foreach (var subComponent in subComponents) {
                        var current = subComponent;
                        // The walk from each sub-instance follows the first child at each level
                        // and stops at null or at any type other than the two panel types; e.g.
                        // casing, panel, panel, frame checks the two panels only.
                        while (current != null && (current.TypeName == ComponentType.DoorCasingPanel.ToString() ||
                            current.TypeName == ComponentType.WindowCasingPanel.ToString())) {
                            // Item1 and Item2 of the extracted pair must equal the common and
                            // index names respectively.
                            var subCommonParams = GetValueCommonHelper.ExtractSubItemPropertyTables(current);
                            if (subCommonParams.Item1 == commonName &&
                                subCommonParams.Item2 == indexName) {
                                insideComp = current;
                                break;
                            }
                            current = SolidMixUtility.Instance.GetSubModelInstances(current).FirstOrDefault();
                        }
                        // The three breaks leave the while, the sub-instance loop and the
                        // component loop in turn, so the first match found is the one kept.
                        if (insideComp != null) {
                            break;
                        }
                    }
                    if (insideComp != null) {
                        break;
                    }
                }
            }
            if (insideComp == null) {
                return false;
            }
            // From the panel's element the code goes to its super component and then to that
            // family instance's host wall.
            var containingWallOfDoor = ((FamilyInstance)Document.Instance.RvtDoc.GetElement(Document.Instance.RvtDoc.GetElement(insideComp.Id.ToString()).SuperComponentId)).Host as Wall;
            // Each profile item starting at the opening's StartPoint rewrites the same five
            // entries, so when several items match, the last one decides Location z.
            foreach (var item in containingWallOfDoor.GetSketch().Profile.GetItem()) {
                if (item.Start.EqualsXYZ(insideComp.CutOpenings.StartPoint)) {
                    var p1 = item.Start; var p2 = item.End;
                    insideComp.DicItem["Dimension"]["height"] = insideComp.RelateTo.Height;
                    insideComp.DicItem["Dimension"]["width"] = insideComp.RelateTo.Length;
                    insideComp.DicItem["Location"]["x"] = insideComp.RelateTo.Orientation.X;
                    insideComp.DicItem["Location"]["y"] = insideComp.RelateTo.Orientation.Y;
                    // z comes from the item's start for DOORNEW openings and from its end for any
                    // other opening type.
                    insideComp.DicItem["Location"]["z"] = insideComp.CutOpenings.Type == CutOpenType.DOORNEW ? p1.Z : p2.Z;
                }
            }
            // CurrentIIfcPort is copied from the result before the store is attached to the panel.
            options.GraphStore.CurrentIIfcPort = result.CurrentIIfcPort;
            insideComp.GraphStore = options.GraphStore;
            result.Add(ValueUtility.DoInstances(new object[] { insideComp }));
            result.State = InterResult.ResultState.TIRECOMPONENT;
            return true;
        }

        #endregion IParameterCalculator 成员
    }
}
