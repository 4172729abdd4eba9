/*
 * Registers with MEF the IParameterCalculator for TiaoJi components keyed "JDMJ". Its result is
 * whatever the calcType1 routine inherited from BaseParameterCalculator returns for the given rule
 * and options.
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
    /// <summary>
    /// Exported with NonShared creation, so MEF constructs a separate instance for every import
    /// instead of reusing one.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.TiaoJi, "JDMJ")]
    public class TiaoJiJdmjCalculator : BaseParameterCalculator, IParameterCalculator
    {

        public bool Calculate(ProjectParameterRuleItem rule, InterResult resultSaver, CalculatorOptions needCheck)
        {
            return calcType1 (  rule , resultSaver ,needCheck);
        }
    }
}
