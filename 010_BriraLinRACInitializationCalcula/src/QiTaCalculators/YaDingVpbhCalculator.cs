/*
 * Stores the element's integer id, as text, under the VPBH property and returns it as a successful
 * result. It fills an IdentifierSetter, then converts it with the global unit for that one
 * property name.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Mep, "VPBH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaDingVpbhCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            var ins = (BuildingElement)options.Ins;
            var ids = ins.GetRealIdentifiers();
            var setter = new IdentifierSetter();

            // IntValue is written as its decimal string in a one-item array, so an id of 204511
            // gives "204511".
            setter.setValue(QiTaPropertyNames.VPBH, new string[] { ins.Id.IntValue.ToString() });
            // Naming only VPBH keeps the returned identity list to this single property.
            var list = setter.toCLIndentity(UnitConvert.GlobalUnit, new string[] { QiTaPropertyNames.VPBH });
            // No failure branch exists. The result always reports Success with the converted list
            // as its value.
            return new InterResult()
            {
                State = OpResult.Success,
                TransactionName = "Calculate" + QiTaPropertyNames.VPBH,
                RelationIDs = ins.GetRelationIds(),
                Value = list,
                Message = ""
            };
        }
    }
}
