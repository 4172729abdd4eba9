/*
 * Returns SlHQB as the project-info text under CalculatorKeys.QiangH converted to a double. The
 * instance in options is never consulted, so every Qiang instance gets the same value.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using PropertyDefines = BriraLin.RAC.Core.DB.Property.PropertyDefines;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [BriraLin.RAC.Core.Calculate.PropertyAdapter.ComponentExport(
        typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator),
        ComponentType.Qiang,
        "HQB")]
    class QiangHqbCalculator : QiangCommonCalculator, BriraLin.RAC.Core.Calculate.PropertyAdapter.IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            var text= RevitModel.ProjInfoMgr.GetProjectInfoText(CalculatorKeys.QiangH);
            double wallHeight = Convert.ToDouble(text);
            return new InterResult(CalculatorKeys.SlHQB, wallHeight);
        }
    }
}
