/*
 * Provides the TiaoJi calculator that MEF discovers under the key "KCGZMFF". Each Calculate call
 * is passed unchanged to calcType1 inherited through BaseKengCaoCalculator, and that routine's
 * boolean becomes the result.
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
    /// The NonShared policy gives every importer its own instance, so instance state kept by the
    /// base class is not shared between them.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.TiaoJi, "KCGZMFF")]
    public class TiaoJiKcgzmffCalculator : BaseKengCaoCalculator, IParameterCalculator
    {

        public bool Calculate(ProjectParameterRuleItem rule, InterResult resultSaver, CalculatorOptions needCheck)
        {
            return calcType1 (  rule , resultSaver ,needCheck);
        }
    }
}
