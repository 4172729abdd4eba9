/*
 * For every model instance of the rule component's type, the code replaces its geometry with an
 * extrusion of the rule component's edge points at the instance's own height, keeping its
 * orientation and length. It then adds the instances that CalculateUtility returns for a filter on
 * SelIndex, a 0xffb-suffixed string property and OwnerType, with state TIRECOMPONENT. The method
 * returns true.
 */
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
using BriraLin.RAC.Core.Helper;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Element;

namespace BriraLin.RAC.ParameterCalculators.QiangCalculators {
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.QIANG, "QMJF")]
    public class QiangQmjfCalculator : BaseParameterCalculator, IParameterCalculator {

        #region IParameterCalculator 成员

        public bool Calculate(ProjectParameterRuleItem rule, InterResult result, CalculatorOptions options) {
            var insType = rule.Component.GetComponentType();
            var components = from c in SolidMixUtility.Instance.GetModelInstance()
                             where c.TypeName == insType.ToString()
                             select c;
            foreach (var component in components) {
                // Length and height must be read before RelateTo is replaced, since the new object
                // is built from them; both casts expect a ComponentWithDirection.
                var length = ((ComponentWithDirection)component.RelateTo).Length;
                var height = ((ComponentWithDirection)component.RelateTo).Height;
                // The outline is the same for every instance and only the height varies; e.g.
                // instances of height 3000 and 2800 get the same edge loop extruded by 3000 and by
                // 2800.
                var solid1 = Document.Instance.RvtDoc.Application.NewExtrusion(false, RvtWrapperHelper.CreateCurveLoop(rule.Component.EdgePoints.Select(p => p.ToXYZ()).ToList()), Document.Instance.RvtDoc.Plane(),
                        height);
                component.RelateTo = new ComponentWithDirection(solid1, component.RelateTo.Orientation, length, height);
                options.GraphStore.CurrentIIfcPort = result.CurrentIIfcPort;
                // The graph store is attached to the first model instance, not to the current
                // component.
                SolidMixUtility.Instance.GetModelInstance().First().GraphStore = options.GraphStore;
                // Keeps items whose SelIndex value is 69, whose 0xffb-suffixed string is
                // Superficie and whose OwnerType is COMPONENT; this lookup and AddRange run once
                // per component.
                result.AddRange(CalculateUtility.Instance.GetInstance(result,
                        f_ => ItemPropertyTableHelper.GetValueInt(f_, CommonConst.PropertyName_SelIndex) == 69 &&
                               ItemPropertyTableHelper.GetValueString(f_, CommonConst.PropertyName_SelIndex_ + 0xffb) == "Superficie" &&
                               f_.OwnerType == COMPONENT), false, null, InterResult.ResultState.TIRECOMPONENT);
            }
            return true;
        }

        #endregion IParameterCalculator 成员
    }
}
