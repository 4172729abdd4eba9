using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// A finish deducted by the components of its own type meeting it (a ceiling's boards by the
    /// boards of the same type): what each takes of the finish's face comes off the options' result.
    /// </summary>
    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>
        /// The component deducted from (getDeducted of the host), unless load-bearing, less each
        /// component deducting it (getDeducting; the one the engine names, when it names one) of
        /// the same type, recorded by deduct.
        /// </summary>
        protected void FamilyWallDeductionTest<TInstance, TProperty>(CalculatorOptions options,
            Func<TInstance, IList<TInstance>> getDeducting,
            Func<TInstance, TInstance> getDeducted,
            Func<TInstance, TInstance, bool> sameType,
            Func<TInstance, bool> loadBearing,
            Action<TInstance, TInstance, InterResult> deduct)
            where TInstance : ModelInstance
        {
            Option = options;
            var host = options.BaseComponent as TInstance;
            var deducted = host == null ? null : getDeducted(host);
            if (deducted == null || loadBearing(deducted))
            {
                return;
            }
            var named = options.DeductComponent;
            foreach (var component in (getDeducting(host) ?? new List<TInstance>()).Where(c => c != null && (named == null || c.Id == named.Id)).ToList())
            {
                if (sameType(deducted, component))
                {
                    deduct(deducted, component, options.Result);
                }
            }
        }

        /// <summary>The components meeting the finish that have an element.</summary>
        protected IList<ModelInstance> Getbumbbsi(ModelInstance finish)
        {
            return CurrentModel.GetIntersectComponents(finish).Where(IsDeductComponent).ToList();
        }

        /// <summary>The finish itself is the component deducted from.</summary>
        protected ModelInstance GetComponent(ModelInstance finish)
        {
            return finish;
        }

        /// <summary>Whether the two are of one element type (their type names).</summary>
        protected bool TypeEquals(ModelInstance first, ModelInstance second)
        {
            return first.TypeName != null && first.TypeName == second.TypeName;
        }

        /// <summary>Whether the component bears load (its LoadBearing value is set).</summary>
        protected bool GetLoadBearing(ModelInstance component)
        {
            return component.GetNamedNumber("LoadBearing") != 0.0;
        }

        /// <summary>The area the board takes of the finish's face, off the result.</summary>
        protected void Bsicsl(ModelInstance finish, ModelInstance board, InterResult result)
        {
            DeductionDicVal(((int)board.ComponentType).ToString(), GetDeductArea(finish, board), result);
        }
    }
}
