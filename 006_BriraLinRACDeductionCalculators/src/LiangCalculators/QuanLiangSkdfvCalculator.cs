/*
 * Deducts corner quantities for an SKDFV instance. Unless CheckCurrentBeMember flags the instance,
 * DeductStuffProp deducts every stuff item of each related SKDFVCornerRelation from the current
 * result property under the SKDFV_QuanLiang name. The MEF export keys the calculator by
 * ComponentType.QuanLiang and "SKDFV", and NonShared gives each import its own instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

using BriraLin.RAC.Core.DB.Component.Instances;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.Statistics;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QuanLiang, "SKDFV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangSkdfvCalculator : LiangDeductionCalculator,IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // The direct cast throws InvalidCastException when the instance is not an
            // SKDFVInstance, before any deduction runs.
            SKDFVInstance selfInstance = (SKDFVInstance)o.Instance;
            if (CheckCurrentBeMember(selfInstance))
            {
                return;
            }
            
            foreach (var relateInstance in selfInstance.RelatedInstances)
            {
                var cornerRelation = relateInstance as SKDFVCornerRelation;
                if (cornerRelation != null)
                {
                    foreach (var conerStuff in cornerRelation.Stuff)
                    {
                        DeductStuffProp(conerStuff, o.Option.Prop.Result, CompoentProperiesName.SKDFV_QuanLiang);
                    }
                }
            }        
        }

        
    }
}
