/*
 * Exported under key QBWTZC, this calculator copies the inherited QbqlscPiliangDeductResult
 * entries into the output, but only for a component found in the inherited _roomCompoentList. Any
 * other component gets nothing added.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QiangQunQBZC, "QBWTZC")]
    public class QiangQunQbwtzcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Matching uses ComponentId only. If no entry in _roomCompoentList has the current
            // component's id, the method returns before o is touched.
            if (!this._roomCompoentList.Exists(com => com.ComponentId == i.ThisCompoent.ComponentId)) return;

            // The entries are appended to o.PropertyData without clearing it first.
            foreach (var item1 in QbqlscPiliangDeductResult) o.PropertyData.Add(item1);
        }
    }
}
