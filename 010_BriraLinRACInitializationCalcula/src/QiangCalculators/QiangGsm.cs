/*
 * When IsCalculateGsw is on and the Qiang instance is non-concrete and accepted by IsNeiQiang, the
 * code joins both side face lists of its geometry into options.OriginalFaces and resets
 * options.CurrentSolid to an empty solid. The returned result is named by its string literal and
 * never gets a value here. If any check fails, options is left unchanged.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.WallCuoDouCaoWei | ComponentType.Qiang, "GSM")]
    internal class QiangGsm : QiangCommonCalculator, IInitializationCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterResult Calculate(CalculatorOptions options)
        {
            var result = new InterResult("挂丝面");
            // The conditions short-circuit, so the instance checks run only when IsCalculateGsw
            // returns true.
            if (IsCalculateGsw() && !IsConcrete(options.CurrentInstance) && IsNeiQiang(options.CurrentInstance))
            {
                var geo = GeometryManager.GetGeometry(options.CurrentInstance) as IQiangGeometry;
                if (geo != null && geo.LeftSideFaces != null && geo.RightSideFaces != null)
                {
                    // Union drops any face that is in both lists, and ToList gives options its own
                    // list.
                    options.OriginalFaces = geo.LeftSideFaces.Union(geo.RightSideFaces).ToList();
                    options.CurrentSolid = SolidOperationUtils.NewEmptySolid();
                }
            }
            return result;
        }
    }
}
