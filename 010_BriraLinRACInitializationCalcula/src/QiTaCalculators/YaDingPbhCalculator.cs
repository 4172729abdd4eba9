/*
 * Writes the element's Index, as text, as the only value of the PBH property and returns it in a
 * successful result. The setter is filled first, then converted with the global unit and limited
 * to that one property name. As a result, the returned list holds identities for PBH alone.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Mep, "PBH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaDingPbhCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            var ins = (BuildingElement)options.Ins;
            var ids = ins.GetRealIdentifiers();
            var setter = new IdentifierSetter();

             // Index becomes its decimal string in a one-item array, so an index of 12 gives "12".
             setter.setValue(QiTaPropertyNames.PBH, new string[] { ins.Index.ToString()});
             var list = setter.toCLIndentity(UnitConvert.GlobalUnit, new string[] { QiTaPropertyNames.PBH });
             // There is no failure branch. Once conversion completes, the state is always Success.
             return new InterResult()
             {
                 State = OpResult.Success,
                 TransactionName = "Calculate" + QiTaPropertyNames.PBH,
                 RelationIDs = ins.GetRelationIds(),
                 Value = list,
                 Message = ""
             };
        }
    }
}
