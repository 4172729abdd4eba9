/*
 * Supplies the MEF-exported IParameterCalculator for TiaoJi components keyed "VEHKJGZM",
 * delegating the whole calculation to calcType1 as inherited from BaseKengCaoCalculator.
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
    /// NonShared means MEF creates a new instance for each import; the ComponentExport attribute
    /// carries the contract type, the component type and the key string.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.TiaoJi, "VEHKJGZM")]
    public class TiaoJiVehkjgzmCalculator : BaseKengCaoCalculator, IParameterCalculator
    {

        public bool Calculate(ProjectParameterRuleItem rule, InterResult resultSaver, CalculatorOptions needCheck)
        {
            return calcType1 (  rule , resultSaver ,needCheck);
        }
    }
}
