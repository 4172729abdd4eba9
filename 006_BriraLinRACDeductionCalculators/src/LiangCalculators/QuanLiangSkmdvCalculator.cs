/*
 * Deducts for SKMDV instances. When the instance is not a member, DeductStuffProp deducts every
 * stuff item in each related SKMDVCornerRelation from the current result property under
 * SKMDV_QuanLiang.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

using BriraLin.RAC.Core.DB.Component.Instances;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.Statistics;
using SKM;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QuanLiang, "SKMDV")]
    public class QuanLiangSkmdvCalculator : LiangDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {

            SKMDVInstance selfInstance = (SKMDVInstance)o.Instance;
            // Returning early here leaves the result property untouched for an instance that
            // CheckCurrentBeMember flags.
            if (CheckCurrentBeMember(selfInstance))
            {
                return;
            }
           
            foreach (var relateInstance in selfInstance.RelatedInstances)
            {
                var cornerRelation = relateInstance as SKMDVCornerRelation;
                if (cornerRelation != null)
                {
                    // Each stuff item is deducted on its own, so a relation with three items makes
                    // three DeductStuffProp calls on the same result.
                    foreach (var conerStuff in cornerRelation.Stuff)
                    {
                        DeductStuffProp(conerStuff, o.Option.Prop.Result, CompoentProperiesName.SKMDV_QuanLiang);
                    }
                }
            }
        }
    }

}
