/*
 * Computes the Bl value of a Qiang instance as the largest LiangWidth among the Liang instances
 * that intersect it and pass IsDingLiang. Calculate gets the intersecting Liang components from
 * IntersectComponentManager and filters each one through IsDingLiang. That check compares the QC
 * properties of the two instances and requires their centre lines to be parallel on a horizontal
 * plane. Calculate then keeps a running maximum of the widths. The class is exported under code
 * "BL" with a non-shared creation policy, so each import gets its own instance.
 */
using System;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Geometry.Core.LiangGeometries;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RvtWrapper.Core.DB;
namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.WallCuoDouCaoWei | ComponentType.Qiang, "BL")]
    internal class QiangBl : QiangCommonCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Returns true only when both instances have a QC property, the Qiang's QC is not greater
        /// than the Liang's, both geometries are of the expected kinds with centre lines, and the
        /// centre lines are parallel on the plane. Equal QC values pass, for example 3000 and 3000.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsDingLiang(ModelInstance currentInstance, ModelInstance deductInstance)
        {
            var wallQc = RevitModel.ComponentPropertyMgr.GetProperty(currentInstance, PropertyName.QC, true);
            var beamQc = RevitModel.ComponentPropertyMgr.GetProperty(deductInstance, PropertyName.QC, true);
            if (wallQc == null || beamQc == null || wallQc.Value > beamQc.Value)
            {
                return false;
            }
            //must qiang and liang
            var qiang = GeometryManager.GetGeometry(currentInstance) as IQiangGeometry;
            var liang = GeometryManager.GetGeometry(deductInstance) as IBaseLiangGeometry;
            if (qiang == null || liang == null)
            {
                return false;
            }
            var wallCenterLine = qiang.CenterLine;
            var beamCenterLine = liang.CenterLine;
            if (wallCenterLine == null || beamCenterLine == null)
            {
                return false;
            }
            // The plane passes through the origin with normal Z, so parallelism is judged on a
            // horizontal plane.
            var plane = CreationApplication.NewPlane(XYZ.BasisZ, XYZ.Zero);
            return wallCenterLine.IsCurveParallelOnPlane(beamCenterLine, plane);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterResult Calculate(CalculatorOptions options)
        {
            // Starting at 0 means that if no Liang qualifies, or none has a width, Bl is 0. Widths
            // 200 and 250 give 250.
            double maxWidth = 0;
            var comps = RevitModel.IntersectComponentManager.GetIntersectComponents(options.CurrentInstance, ComponentType.Liang);
            foreach (var item in comps)
            {
                if (IsDingLiang(options.CurrentInstance, item))
                {
                    // options.IsQd is passed straight through, and a null width is skipped rather
                    // than counted.
                    var width = CalculationManager.GetProperty(item, PropertyName.LiangWidth, options.IsQd);
                    if (width != null)
                    {
                        maxWidth = Math.Max(maxWidth, width.Value);
                    }
                }
            }
            return new InterResult(PropertyName.Bl, maxWidth);
        }
    }
}
