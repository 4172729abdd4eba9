/*
 * The code sets the shared graph store's CurrentCommon to the rule component's name and runs a
 * BigProxy action built on an invoker for that store. It then runs the Find_Children_Via_Cat_Name
 * lookup and calls Of with ActionCategory.None on the store. The result argument is not written,
 * and the method returns true.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.Helper;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Invoking;

namespace BriraLin.RAC.ParameterCalculators.QiangCalculators {
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.QIANG, "GQTKD")]
    public class QiangGqtkdCalculator : BaseParameterCalculator, IParameterCalculator {

        #region IParameterCalculator 成员

        public bool Calculate(ProjectParameterRuleItem rule, InterResult result, CalculatorOptions options) {
            options.GraphStore.CurrentCommon = "" + rule.Component.Name;
            // The invoker is built after CurrentCommon is set, so the action runs against the
            // rule's name; StreamReaderIn is left null.
            new BigProxy().AddAction(new ActionModel {
                    MethodInvoker = new GyMethodInvoker(options.GraphStore),
                    StreamReaderIn = null,
            }).Invoke();
            var components = SolidMixUtility.Instance.ExecuteWithNoReturn(new GyMethodInvoker(options.GraphStore), (GyMethod.Find_Children_Via_Cat_Name));
            options.GraphStore.Of(ActionCategory.None);
            return true;
        }

        #endregion IParameterCalculator 成员
    }
}
