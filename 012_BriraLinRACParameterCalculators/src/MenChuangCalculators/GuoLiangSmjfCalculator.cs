/*
 * For each component found under the standard-rule name, the code writes four dimension values
 * from the rule's item table onto matching opening elements. It commits some of those openings
 * with length, height, start and end values and adds them to the result. It then resizes the
 * component from its sub-instances and adds proxies of matching standard rules. The opening lookup
 * key is chosen per component from the table's string value. The counter i, shared across all
 * components, decides for the non-reveal key which openings get committed. isAdded changes how
 * later openings of the same component are filtered.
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
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Invoking;

namespace BriraLin.RAC.ParameterCalculators.MenChuangCalculators {
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.GUOLIANG1, "SMJF")]
    public class GuoLiangSmjfCalculator : BaseParameterCalculator, IParameterCalculator {

        #region IParameterCalculator 成员

        public bool Calculate(ProjectParameterRuleItem rule, InterResult result, CalculatorOptions options) {
            // CurrentCommon must be set before the children lookup below, which reads it from the
            // same store.
            options.GraphStore.CurrentCommon = "" + SelIndex.StandardRules;
            // Property names at index 2 and 3 label the first two committed values.
            var winIndexA = new PropertyName(2).Value;
            var winIndexB = new PropertyName(3).Value;
            // Rows 0 to 3 of the Dimension table give a, b, d3 and d4; each as-cast yields null
            // when the value is not an IntValue, and that null is passed on as it is.
            var a = rule.RelatedItemTable.GetItemPropertyTableValue(new UInt32Value(0, "Dimension")) as IntValue;
            var b = rule.RelatedItemTable.GetItemPropertyTableValue(new UInt32Value(1, "Dimension")) as IntValue;
            var d3 = rule.RelatedItemTable.GetItemPropertyTableValue(new UInt32Value(2, "Dimension")) as IntValue;
            var d4 = rule.RelatedItemTable.GetItemPropertyTableValue(new UInt32Value(3, "Dimension")) as IntValue;
            // c is the only string input; when it equals 洞边, each component uses the oe-reveal
            // key, otherwise the fixed prefix followed by the current i.
            var c = rule.RelatedItemTable.GetItemPropertyTableValue(new UInt32Value(0xffb)) as StringValue;
            ValueUtility.TASK_ThreadSleepSafely();
            var components = SolidMixUtility.Instance.ExecuteWithNoReturn(new GyMethodInvoker(options.GraphStore), (GyMethod.Find_Children_Via_Cat_Name));
            // i starts at 95 and is never reset, so its count carries over from one component to
            // the next.
            int i = 95;
            foreach (var component in components) {
                var ins = (c != null && c.Value == "洞边") ? "oe-reveal" : "2f9f63c5-3378-4efd-a6b8-fe1aa9e2d216-000d0bc6" + i;
                var isAdded = false;

                foreach (var instance in SelIndex.OPENING.GetModelElement(extra: ins)) {
                    // When CheckedStatus is on, the opening is replaced by the first element found
                    // for CompPropName and the opening's key, so at least one such element is
                    // expected.
                    var insta = RegularProxy.Settings.CheckedStatus ? SelIndex.OPENING.GetModelElement(ppn: RegularProxy.CompPropName.Value, agn: instance.EntityUniqueKey, use14: options.UseMaterialParams).First() : instance;
                    // Until something has been added for this component, an opening whose value
                    // under its own key differs from the component's value under that key is
                    // skipped; once isAdded is true, this test no longer skips.
                    if (component.Prop(instance.EntityUniqueKey) != instance.Prop(instance.EntityUniqueKey) && isAdded == false) {
                        // 均有层叠时，取内侧的空洞
                        continue;
                    }
                    // Only when this rectangle test passes are the four rule values written onto
                    // insta with Rit.
                    if (new Window().ToRectangle().Contains(new Window(instance.RelateTo.Orientation.ToPoint()).ToRectangle())) {
                        insta.Rit("platform-height", a);
                        insta.Rit("pier", b);
                        insta.Rit("platform-cover-thickness", d3);
                        insta.Rit("platform-cover-length", d4);
                    }
                    // With the non-reveal key, i increments only when this check is reached: 96,
                    // 97, 98, then 99 on the fourth evaluation overall, so only that opening is
                    // committed, and after it i passes 99 and never equals it again.
                    if (ins == "oe-reveal" || ++i == 99) {
                        // The second and later committed values come from insta's RelateTo, so
                        // they follow the replacement chosen above.
                        insta.DooWithCommitment(ValueUtility.DO_WRAPPER(SelIndex.OPENING), null, new EngravedProxy[] {
                                new EngravedProxy { Name = winIndexA, Value = a },
                                new EngravedProxy { Name = winIndexB, Value = new IntValue(insta.RelateTo.Length) },
                                new EngravedProxy { Name = new PropertyName(4).Value, Value = new DoubleValue(insta.RelateTo.Height) },
                                new EngravedProxy { Name = new PropertyName(5).Value, Value = new DoubleValue(insta.RelateTo.Start) },
                                new EngravedProxy { Name = new PropertyName(6).Value, Value = new DoubleValue(insta.RelateTo.End) }
                        }, isArgsSomething: (() => ValueUtility.TASK_CommitForIndex(SelIndex.COMPONENT, ComponentType.WINDOWCASING, false)), isArgsChecked: false);
                        // For the reveal key, when the WALL group check also passes, the component
                        // copies the values stored under both openings' keys.
                        if (ins == "oe-reveal" && ValueUtility.TASK_GroupsCheckIfNull(SelIndex.COMPONENT, ComponentType.WALL, "oe-reveal")) {
                            component.Prop(instance.EntityUniqueKey, instance.Prop(instance.EntityUniqueKey));
                            component.Prop(insta.EntityUniqueKey, insta.Prop(insta.EntityUniqueKey));
                        }

                        // Only openings passing ValueUtility.condition are added to the result,
                        // but isAdded is set either way.
                        if (ValueUtility.condition(instance)) {
                            result.State = InterResult.ResultState.TIRECOMPONENT;
                            result.Add(ValueUtility.DoInstances(new object[] { instance }));
                        }
                        isAdded = true;
                    }
                }

                // Each sub-instance overwrites component.RelateTo with a new object sized from its
                // Dimension width and height and with no solid, so after the loop the last
                // sub-instance's size is kept.
                var subComponents = SolidMixUtility.Instance.GetSubModelInstances(component);
                foreach (var subCompItem in subComponents) {
                    var dimensions = subCompItem.DicItem["Dimension"];
                    component.RelateTo = new ComponentWithDirection(
                            /* solid */null,
                            component.RelateTo.Orientation,
                            Convert.ToDouble(dimensions[CommonConst.PropertyName_Width]),
                            Convert.ToDouble(dimensions[CommonConst.PropertyName_Height]));
                    component.SubItemTable = subCompItem.SubItemTable;
                    // A sub-instance with no SubItemTable contributes only the size change.
                    if (component.SubItemTable != null) {
                        options.GraphStore.CurrentIIfcPort = result.CurrentIIfcPort;
                        SolidMixUtility.Instance.GetModelInstance().First().GraphStore = options.GraphStore;
                        // Picks standard rules whose SUBCOMMONPROPERTYTABLE test returns 1 and
                        // whose sub-table owner equals the component's BelongTo text, then drops
                        // items whose TypeName is the 统计工程量 enum value; AsParallel without
                        // AsOrdered can change their order.
                        var proxy = ValueUtility.Proxy(
                                        SelIndex.STANDARD_RULE.GetModelElement()
                                                .Where(f =>
                                                       f.FuncIfIsSelIndex((s) => (SelIndex)s.Value == SelIndex.SUBCOMMONPROPERTYTABLE)
                                                               == 1
                                                       && ((f.RelateTo as ComponentWithSubItem).SubItemTable.CurrentOwner == component.RelateTo.BelongTo.ToString()))
                                                .ToList(),
                                         SelIndex.ENUM.For("材质参数") == ComponentType.SKETCH)
                                                 .Where(item => (item.TypeName as EnumValue) != SelIndex.ENUM.For("统计工程量"))
                                                 .AsParallel().ToList();
                        result.Add(proxy);
                    }
                }
                // The state is set once per component, even when nothing was added for it.
                result.State = InterResult.ResultState.TIRECOMPONENT;
            }
            return true;
        }

        #endregion IParameterCalculator 成员
    }
}
