/*
 * Configures a base-class deduction calculator that has no logic of its own. The constructor
 * targets components of type 装饰 and covers only the four faces 面0 to 面3, leaving out 面4 and 面5.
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
        "MNOFSKXBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofskxbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public QiTaMianMnofskxbvCalculator()
        {
            this.Faces = new System.Collections.ObjectModel.ObservableCollection<SideType>() { SideType.面0, SideType.面1, SideType.面2, SideType.面3 };
            this.TargetComponent = ComponentType.装饰;
        }
    }
}
