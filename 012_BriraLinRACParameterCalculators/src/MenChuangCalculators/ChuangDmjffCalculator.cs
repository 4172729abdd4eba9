/*
 * Collects the components found under the rule component's CONNECT_OPEN_WITH_SEL_NAME value and
 * adds them to the result. The one exception is a door-type opening that matches exactly one
 * fusion instance with an equal property; that opening is left out, and the instance's group
 * details may be added in its place. Before the lookup, the code sets CurrentCommon on the shared
 * graph store. Before the fusion-instance filter, it sets the static GraphStoreComparer fields.
 * Each component that is not skipped gets the graph store attached and is added with state
 * TIRECOMPONENT, and the method returns true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.Graph;
using BriraLin.RAC.Core.Helper;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Invoking;

namespace BriraLin.RAC.ParameterCalculators.MenChuangCalculators {

    /// <summary>
    /// The NonShared creation policy makes MEF build a new calculator instance for each import,
    /// registered here under ComponentType.MIANCHUANG with the key DMJFF.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.MIANCHUANG, "DMJFF")]
    public class ChuangDmjffCalculator : BaseParameterCalculator, IParameterCalculator {

        #region IParameterCalculator 成员

        public bool Calculate(ProjectParameterRuleItem rule, InterResult result, CalculatorOptions options) {
            // The string concatenation stores the text form of the Of value, which later steps
            // read back with ToString() as a property key.
            options.GraphStore.CurrentCommon = "" + rule.Component.Of(ActionCategory.CONNECT_OPEN_WITH_SEL_NAME);
            // The children lookup runs against the graph store just updated, so CurrentCommon must
            // be set before this call.
            var components = SolidMixUtility.Instance.ExecuteWithNoReturn(new GyMethodInvoker(options.GraphStore), (GyMethod.Find_Children_Via_Cat_Name));
            // These static comparer fields are read by the equality checks in the filter below, so
            // they must hold this store and action before that filter runs.
            GraphStoreComparer.GraphStore = options.GraphStore;
            GraphStoreComparer.Action = ActionCategory.CONNECT_OPEN_WITH_SEL_NAME;

            foreach (var component in components) {
                // Components with no CutOpenings skip every check and fall through to be added
                // directly.
                if (component.CutOpenings != null) {
                    if (component.CutOpenings.Type != CutOpenType.DOORNEW && component.CutOpenings.Type != CutOpenType.DOOR) {
                        continue; //尽处理门的临时解决方案
                    }
                    // Keeps fusion instances whose EntTile belongs to this component and that
                    // ModelInstanceComparer.PS reports equal to it; Pair is refreshed before each
                    // comparison.
                    var instances = SelIndex.FUSION_INSTANCE.GetModelElement().Where(ins => {
                        if (((BriraLin.RvtWrapper.Core.DB.FusionInstance)ins.RelateTo).EntTile != null && ((BriraLin.RvtWrapper.Core.DB.FusionInstance)ins.RelateTo).EntTile.OwnerComponent.Id == component.Id) {
                            GraphStoreComparer.Pair = new KeyValuePair<ModelInstance, ModelInstance>(ins, component);
                            return ModelInstanceComparer.PS.Equals(ins, component);
                        }
                        return false;
                    }).ToList();
                    // identify the internal 内部洞口
                    if (instances.Count == 1) {
                        // Exactly one match is required; zero or several matches fall through, and
                        // the component itself is added.
                        var instance = instances.First();
                        var instProp = instance.Prop(options.GraphStore.CurrentCommon.ToString());
                        var insComp = component.Prop(options.GraphStore.CurrentCommon.ToString());
                        // When both values under the CurrentCommon key are equal, the final
                        // continue keeps the component out of the result whatever the flag below
                        // says.
                        if (ModelInstanceComparer.PS.Equals(instProp, insComp)) {
                            // Only with the DOOR_REMOVE_INTERNAL_OPENING_USE argument on are the
                            // instance's group details added.
                            if (Args[ActionCategory.DOOR_REMOVE_INTERNAL_OPENING_USE] == true) {
                                var group = instance.Requid as IGroup;
                                if (group != null) {
                                    foreach (var deteail in group.Groups) {
                                        var deteailCurve = deteail.Instance as BriraLin.RvtWrapper.Core.DB.DetailCurve;
                                        // A detail curve whose element's first endpoint lies under
                                        // 15 from the component's orientation point is skipped;
                                        // e.g. endpoint (10,0,0) against origin gives length 10
                                        // and is skipped, while (20,0,0) gives 20 and is added.
                                        if (deteailCurve != null && ((Document.Instance.RvtDoc.GetElement(deteailCurve.OriginalId.ToString("r")) as BriraLin.RvtWrapper.ConnectHelper.DetailCurve).Line.GetEndPoint(0)
                                                .SubPoint(component.RelateTo.Orientation.ToPoint())).Length() < 15 /* MENCHUANG SAME AS FENGTU */) {
                                            continue;
                                        }
                                        // For each kept detail, both the detail and the instance
                                        // are added, so the instance is added once per kept
                                        // detail.
                                        result.Add(ValueUtility.DoInstances(new object[] { deteail }));
                                        result.State = InterResult.ResultState.TIRECOMPONENT;
                                        result.Add(ValueUtility.DoInstances(new object[] { instance }));
                                        result.State = InterResult.ResultState.TIRECOMPONENT;
                                    }
                                }
                            }
                            continue;
                        }
                    }
                }
                // The component gets the shared graph store before it is added to the result.
                component.GraphStore = options.GraphStore;
                result.Add(ValueUtility.DoInstances(new object[] { component }));
                result.State = InterResult.ResultState.TIRECOMPONENT;
            }
            return true;
        }

        #endregion IParameterCalculator 成员
    }
}
