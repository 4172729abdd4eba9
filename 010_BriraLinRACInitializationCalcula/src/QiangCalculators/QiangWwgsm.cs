/*
 * When IsCalculateGsw is on and the Qiang instance is non-concrete and accepted by IsWaiQiang, the
 * code stores the faces on the side IsLeftOutside points to in options.OriginalFaces. If
 * IsWaiQiangManPuGsw holds, those faces become a solid, each ZhiZuo child's extended solid is
 * subtracted from it, and the remaining volume is the result value. Otherwise CurrentSolid is
 * reset to an empty solid and no value is set.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.WallCuoDouCaoWei | ComponentType.Qiang, "WWGSM")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class QiangWwgsm : QiangCommonCalculator, IInitializationCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterResult Calculate(CalculatorOptions options)
        {
            var result = new InterResult("外网挂丝面");
            if (IsCalculateGsw() && !IsConcrete(options.CurrentInstance) && IsWaiQiang(options.CurrentInstance))
            {
                var geo = GeometryManager.GetGeometry(options.CurrentInstance) as IQiangGeometry;
                if (geo != null)
                {
                    // The left faces are chosen when IsLeftOutside is true, which is the opposite
                    // of QiangWngsm.
                    var data = geo.IsLeftOutside ? geo.LeftSideFaces : geo.RightSideFaces;
                    options.OriginalFaces = data.ToList();
                    if (IsWaiQiangManPuGsw())
                    {
                        // The faces are thickened by the constant 0.00328083989501312. If
                        // FaceToSolid returns null, OriginalFaces stays set but CurrentSolid and
                        // the value are left unchanged.
                        var solid = FaceUtils.FaceToSolid(options.OriginalFaces, 0.00328083989501312);
                        if (solid != null)
                        {
                            options.CurrentSolid = solid;
                            foreach (var child in geo.GetZhiZuos())
                            {
                                var childGeo = GeometryManager.GetGeometry(child);
                                var childSolid = childGeo.GetOriginalSolid();
                                if (childSolid != null)
                                {
                                    // A new solid is built from the child's solid, extended by the
                                    // same faces and constant. The Difference then cuts that new
                                    // solid out of options.CurrentSolid in place. A child with no
                                    // original solid is skipped.
                                    var extendedChildSolid = childSolid.ExtendSolidByFacesToNewSolid(options.OriginalFaces, true, 0.00328083989501312);
                                    BooleanOperationsUtils.ExecuteBooleanOperationModifyingOriginalSolid(options.CurrentSolid, extendedChildSolid, BooleanOperationsType.Difference);
                                }
                            }
                            // The volume is read after every child has been subtracted.
                            result.Value = options.CurrentSolid.Volume.ToMm3(8);
                        }
                    }
                    else
                    {
                        options.CurrentSolid = SolidOperationUtils.NewEmptySolid();
                    }
                }
            }
            return result;
        }
    }
}
