/*
 * Sets the calculation solid to a clone of the current instance's original solid. If a project
 * parameter rule exists for key 2472, it hands the result to the Qiang parameter calculator
 * registered under that same key. The result is named by key 166, the key QiangVcg uses to request
 * its calculated solid.
 */
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Qiang, "Vm")]
    internal class QiangVm : QiangCommonCalculator, IInitializationCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterResult Calculate(CalculatorOptions options)
        {
            InterResult interResult = new InterResult(ProtectedStrings.Get(166));
            IBaseGeometry geo = GeometryManager.GetGeometry(options.CurrentInstance);
            if (geo == null)
            {
                return interResult;
            }
            options.CurrentSolid = geo.CloneOriginalSolid();
            // Returning here leaves CurrentSolid null and the result without a value.
            if (options.CurrentSolid == null)
            {
                return interResult;
            }
            ProjectParameterRuleItem ruleItem = RevitModel.ProjParameterRuleMgr.GetParameterRuleItem(options.CurrentInstance, ProtectedStrings.Get(2472), options.IsQd);
            // Without a rule item, the result keeps no value, but CurrentSolid still holds the
            // clone.
            if (ruleItem != null)
            {
                IParameterCalculator implementInstance = ParameterCalculatorFactory.GetProduct(ComponentType.Qiang, ProtectedStrings.Get(2472));
                // The factory product fills interResult from the rule item and options; nothing is
                // read back here.
                implementInstance.Calculate(ruleItem, interResult, options);
            }
            return interResult;
        }
    }
}
