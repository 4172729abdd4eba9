/*
 * Registers a window-block calculator under the key "VAHZVH" that keeps only the parent entities
 * passing IsDeductComponent. It replaces the default deduction with an area formula taken from the
 * instance's own parameters. It writes that area to the report before deducting it.
 */
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.WindowBlock, "VAHZVH"), System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class BanDeductorVahzvh : BaseBanDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return this.GetParentEntities(i).Where(IsDeductComponent).ToList();
        }
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // The area is the result of GetDeductionWidth applied to the "DeductionWidth"
            // parameter, times Height, times Width. For example, 0.2 × 1.5 × 2 gives 0.6. A zero
            // in any factor makes the deduction zero.
            double d = GetDeductionWidth(base.DHelper.GetDoubleParameter("DeductionWidth", i.Instance)) * i.Instance.GetParameter("Height").AsDouble() * i.Instance.GetParameter("Width").AsDouble();
            // The report receives the same value that is then deducted, so the two stay
            // consistent. No "WD1" skip applies here.
            WriteDeductionReport(i.ReportData, d);
            this.DecuctArea(i, o, d);
        }
    }
}
