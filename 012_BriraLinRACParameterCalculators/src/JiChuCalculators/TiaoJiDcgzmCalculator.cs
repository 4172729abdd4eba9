/*
 * Provides the MEF-exported IParameterCalculator for TiaoJi components keyed "DCGZM". It hands
 * every call unchanged to the calcType1 routine inherited from BaseKengCaoCalculator and returns
 * that routine's result.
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
    /// NonShared makes MEF create a fresh instance for each import, so instance fields held by the
    /// base class are not shared between importers.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.TiaoJi, "DCGZM")]
    public class TiaoJiDcgzmCalculator : BaseKengCaoCalculator, IParameterCalculator
    {

        public bool Calculate(ProjectParameterRuleItem rule, InterResult resultSaver, CalculatorOptions needCheck)
        {
            return calcType1 (  rule , resultSaver ,needCheck);
        }
    }
}
