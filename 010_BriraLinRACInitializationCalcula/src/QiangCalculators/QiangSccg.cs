/*
 * Unions up to four calculated solids of the current instance and checks them with
 * CalParameterRule under the result name from ProtectedStrings.Get(554). The work runs only when
 * the property fetched by key 122 exists and is zero within 0.001. Otherwise the named result
 * comes back without a value.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using BriraLin.Framework.Utils;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Qiang, "SCCG")]
    internal class QiangSccg : QiangCommonCalculator, IInitializationCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterResult Calculate(CalculatorOptions options)
        {
            InterResult interResult = new InterResult(ProtectedStrings.Get(554));
            ComponentProperty qd = CalculationManager.GetProperty(options.CurrentInstance, ProtectedStrings.Get(122), options.IsQd);
            // The 0.001 tolerance lets a value such as 0.0005 count as zero and continue, unlike
            // the exact comparison in QiangVcg.
            if (qd == null || BMath.IsNotZero(qd.Value, 0.001))
            {
                return interResult;
            }
            IBaseGeometry geo = GeometryManager.GetGeometry(options.CurrentInstance);
            if (geo == null)
            {
                return interResult;
            }
            List<ISolid> geometries = new List<ISolid>();
            List<string> stus = new List<string>()
            {
                ProtectedStrings.Get(230),
                ProtectedStrings.Get(238),
                ProtectedStrings.Get(246),
                ProtectedStrings.Get(254)
            };
            // Each key asks the geometry for one calculated solid; null solids and those under
            // 0.001 in volume are dropped before the union.
            stus.ForEach(delegate(string str)
            {
                ISolid solid = geo.GetCalculatedSolid(str, options.IsQd);
                if (solid != null && !BMath.IsZero(solid.Volume, 0.001))
                {
                    geometries.Add(solid);
                }
            });
            // CurrentSolid must hold the union before CalParameterRule runs, because the rule is
            // given options.
            options.CurrentSolid = SolidOperationUtils.UnionSolids(geometries);
            if (!CalParameterRule(interResult, ProtectedStrings.Get(582), options))
            {
                options.CurrentSolid = null;
                interResult.Value = 0.0;
            }
            return interResult;
        }
    }
}
