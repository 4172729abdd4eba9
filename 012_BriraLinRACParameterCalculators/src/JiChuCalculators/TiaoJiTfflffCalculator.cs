/*
 * Exports, through MEF, the calculator for TiaoJi components keyed "TFFLFF". It adds nothing to
 * BaseParameterCalculator except the IParameterCalculator entry point, which forwards the rule,
 * the result holder and the options to the inherited calcType1.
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
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ParameterCalculators.JiChuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.TiaoJi, "TFFLFF")]
    public class TiaoJiTfflffCalculator : BaseParameterCalculator, IParameterCalculator
    {

        public bool Calculate(ProjectParameterRuleItem rule, InterResult resultSaver, CalculatorOptions needCheck)
        {
            // Returns calcType1's boolean directly; no argument is checked or altered here, so
            // null handling rests with that routine.
            return calcType1 (  rule , resultSaver ,needCheck);
        }
    }
}
