/*
 * Configures a base-class deduction calculator that has no logic of its own. The constructor
 * targets components of type ototal and covers 面0, 面1, 面2, 面3 and 面5, leaving out 面4.
 */
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Material.Sides;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(
        typeof(IDeductionCalculator),
        ComponentType.装饰,
        "MNOFSKBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofskbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public QiTaMianMnofskbvCalculator()
        {
            this.Faces = new System.Collections.ObjectModel.ObservableCollection<SideType>() { SideType.面0, SideType.面1, SideType.面2, SideType.面3, SideType.面5 };
            this.TargetComponent = ComponentType.ototal;
        }
    }
}
