/*
 * Supplies the TiaoJi calculator exported under the key "JCMMJ". Calculate does no work itself and
 * forwards the rule, the InterResult holder and the options to calcType1 from
 * BaseParameterCalculator.
 */
using System.ComponentModel.Composition;
using System.Windows;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using BriraLin.RAC.Core;
using BriraLin.RAC.ParameterCalculators.JiChuCalculators;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ParameterCalculators.JiChuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.TiaoJi, "JCMMJ")]
    public class TiaoJiJcmmjCalculator : BaseParameterCalculator, IParameterCalculator
    {

        /// <summary>
        /// needCheck, a CalculatorOptions value, reaches calcType1 unchanged, so anything stored in
        /// resultSaver comes from that inherited call.
        /// </summary>
        public bool Calculate(ProjectParameterRuleItem rule, InterResult resultSaver, CalculatorOptions needCheck)
        {
            return calcType1 (  rule , resultSaver ,needCheck);
        }
    }
}
