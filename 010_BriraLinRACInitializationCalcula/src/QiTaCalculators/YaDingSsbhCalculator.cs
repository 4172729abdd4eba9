/*
 * Records the GUID of the element's first source floor under the SSBH property and returns it in a
 * successful result. It fills an IdentifierSetter, then converts it with the global unit for that
 * one property name.
 */
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Mep, "SSBH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaDingSsbhCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            var ins = (BuildingElement)options.Ins;
            var ids = ins.GetRealIdentifiers();
            var setter = new IdentifierSetter();
            // Expects SourceFloors to have at least one entry. Only Item1 of the first entry is
            // read, and any later floors are ignored.
            var sfc=ins.SourceFloors.FirstOrDefault().Item1;
            // The GUID's string form is the single value stored for SSBH.
            setter.setValue(QiTaPropertyNames.SSBH, new string[] {sfc.Id.GuidValue.ToString() });
            // Naming only SSBH in the conversion keeps the returned list to this property's
            // identities.
            var list = setter.toCLIndentity(UnitConvert.GlobalUnit, new string[] { QiTaPropertyNames.SSBH });
            // No failure result is built here. Every path that reaches this point reports Success.
            return new InterResult()
            {
                State = OpResult.Success,
                TransactionName = "Calculate" + QiTaPropertyNames.SSBH,
                RelationIDs = ins.GetRelationIds(),
                Value = list,
                Message = ""
            };
        }
    }
}
