/*
 * Fetches the component's surfaces facing forward and facing the opposite way from the temporary
 * 3D view and deletes each set that is not empty. It always returns null.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter.Drawing;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.GouCao, "ZPV")]
    public class GouCaoCalculatorZpv : BaseCalculator, IInitializationCalculator
    {
         
        public InterResult Calculate(CalculatorOptions c)
        {
            var component = c.Element;
            // The back set is found with the negated forward direction, so both faces along the
            // same axis are cleared.
            var frontSurfaces = c.TempView3D.GetSurface(component, Direction.FaceForward);
            var backSurfaces = c.TempView3D.GetSurface(component, -Direction.FaceForward);

            // The counts are checked so that Delete is called only when there is something to
            // remove.
            if (frontSurfaces.Count > 0)
                c.TempView3D.Delete(frontSurfaces);
            if (backSurfaces.Count > 0)
                c.TempView3D.Delete(backSurfaces);

            return null;
        }
    }
}
