/*
 * Facade calculator exported under key SMD. It turns union off and reads WALL_SMD from the active
 * library component, converting it with the length unit type. It converts that result again with
 * the door spacing offset unit and writes it as text to the active component, then calls
 * BaseCalculator.Calculate.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.FACADE, "SMD")]
    public class MenLianChuangSmdCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            //整合门联窗的设定
            c.IsUnion = false;
            c.Inter.IsUnion = false;
            //构件当前单位
            Framework.VariableConvert varConvert = new Framework.VariableConvert();
            // Stays 0 when there is no library component or its WALL_SMD is empty, so the active
            // component is still given a value.
            double toffset = 0;

            if (c.ComponentManager.ActiveLibComponent != null)
                if (!string.IsNullOrEmpty(c.ComponentManager.ActiveLibComponent.PropertyValueStr(BPIProperty.WALL_SMD)))
                    toffset = varConvert.UnitConvertToDefault(varConvert.GetUnitByValue(Convert.ToDouble(c.ComponentManager.ActiveLibComponent.PropertyValueStr(BPIProperty.WALL_SMD))), BuildingBase.UnitType.UT_Length.ToString(), Convert.ToDouble(c.ComponentManager.ActiveLibComponent.PropertyValueStr(BPIProperty.WALL_SMD)));

            // The write comes before the base call, so the base call sees the converted value.
            c.ComponentManager.ActiveComponent.Property.SetPropValue(BPIProperty.WALL_SMD, varConvert.UnitConvertToDefault(varConvert.GetDefaultUnitByValue(toffset), MenChuang.DOOR_PROJECT_SPACINGOFFSET_UNIT, toffset).ToString());

            return base.Calculate(c);
        }
    }
}
