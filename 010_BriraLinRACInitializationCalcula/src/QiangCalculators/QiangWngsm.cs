/*
 * When IsCalculateGsw is on and the Qiang instance is non-concrete and accepted by IsWaiQiang, the
 * code stores one side's face list in options.OriginalFaces and resets options.CurrentSolid to an
 * empty solid. The returned result is named by its string literal and gets no value.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.WallCuoDouCaoWei | ComponentType.Qiang, "WNGSM")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class QiangWngsm : QiangCommonCalculator, IInitializationCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterResult Calculate(CalculatorOptions options)
        {
            var result = new InterResult("外丝面");
            if (IsCalculateGsw() && !IsConcrete(options.CurrentInstance) && IsWaiQiang(options.CurrentInstance))
            {
                var geo = GeometryManager.GetGeometry(options.CurrentInstance) as IQiangGeometry;
                if (geo != null)
                {
                    // The right faces are chosen when IsLeftOutside is true and the left faces
                    // otherwise. This is the opposite of QiangWwgsm, which takes the side that
                    // IsLeftOutside points to.
                    var data = geo.IsLeftOutside ? geo.RightSideFaces : geo.LeftSideFaces;
                    options.OriginalFaces = data.ToList();
                    options.CurrentSolid = SolidOperationUtils.NewEmptySolid();
                }
            }
            return result;
        }
    }
}
