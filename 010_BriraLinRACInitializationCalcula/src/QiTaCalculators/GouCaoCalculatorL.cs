/*
 * Sums the lengths of the pieces that the geometry provider returns for this component, stores the
 * sum as property L and then removes those pieces' curves from the temporary 3D view.
 */
using System.Linq;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter.Drawing;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.GouCao, "L")]
    public class GouCaoCalculatorL : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            // Height is the vertical span of the section box. For example, Max.Z 3000 and Min.Z
            // -500 give 3500.
            var height = c.TempView3D.SectionBox.Max.Z - c.TempView3D.SectionBox.Min.Z;
            var result = c.GeometryProvider.GetGouCaoSolid(Component, height);
            double sum = result.Sum(e => e.Length);
            c.Element.SetDoubleProperty(Property.L, sum);
            c.TempView3D.Delete(result.Select(e => e.Curve).ToList());
            return null;
        }
    }
}
