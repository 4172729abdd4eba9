/*
 * Takes one calculated solid of the current instance as the calculation solid and checks it with
 * the parameter rule keyed by ProtectedStrings.Get(540). The result is named by key 514. Each step
 * runs only while the checks before it pass, and any early return gives a named result without a
 * value.
 */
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Qiang, "VCG")]
    internal class QiangVcg : QiangCommonCalculator, IInitializationCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterResult Calculate(CalculatorOptions options)
        {
            InterResult interResult = new InterResult(ProtectedStrings.Get(514));
            ComponentProperty qd = CalculationManager.GetProperty(options.CurrentInstance, ProtectedStrings.Get(122), options.IsQd);
            // Equals(0.0) is an exact comparison, so 0.0005 returns early here although QiangSccg
            // would accept it.
            if (qd == null || !qd.Value.Equals(0.0))
            {
                return interResult;
            }
            IBaseGeometry geo = GeometryManager.GetGeometry(options.CurrentInstance);
            if (geo == null)
            {
                return interResult;
            }
            options.CurrentSolid = geo.GetCalculatedSolid(ProtectedStrings.Get(166), options.IsQd);
            // The solid is stored in options before this check, so returning here still leaves
            // that null or near-empty solid in CurrentSolid.
            if (options.CurrentSolid == null || BMath.IsEqual(options.CurrentSolid.Volume, 0.0, 0.001))
            {
                return interResult;
            }
            // When the rule fails, the solid and the value are cleared together.
            if (!CalParameterRule(interResult, ProtectedStrings.Get(540), options))
            {
                options.CurrentSolid = null;
                interResult.Value = 0.0;
            }
            return interResult;
        }
    }
}
