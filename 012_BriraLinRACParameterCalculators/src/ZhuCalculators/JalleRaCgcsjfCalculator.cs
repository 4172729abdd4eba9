/*
 * Computes the CGCSJF parameter for 铆筑面剖面 components by passing the rule item, intermediate result
 * and options to BaseZhuCalculator.Calculate with UT_Camlicity as the unit type.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

using BriraLin.RvtWrapper.Interface;
using BriraLin.RAC.ParameterCalculators;

namespace BriraLin.RAC.ParameterCalculators.ZhuCalculators
{
    /// <summary>
    /// NonShared makes MEF create a new instance for every import, and the export attribute files
    /// this class under its component type and code.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.铆筑面剖面, "CGCSJF")]
    public class JalleRaCgcsjfCalculator : BaseZhuCalculator, IParameterCalculator
    {
        public bool Calculate(ProjectParameterRuleItem f, InterResult i, CalculatorOptions o)
        {
            return base.Calculate(f, i, o, UnitType.UT_Camlicity);
        }
    }
}
