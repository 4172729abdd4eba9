/*
 * Configures a base-class deduction calculator that has no logic of its own. The constructor
 * limits it to 面4 and targets components of type totalV.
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
        "MNOFSKLTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianMnofskltvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public QiTaMianMnofskltvCalculator()
        {
			Faces = new System.Collections.ObjectModel.ObservableCollection<SideType>{SideType.面4};
			TargetComponent = ComponentType.totalV;
		}
	}
}
