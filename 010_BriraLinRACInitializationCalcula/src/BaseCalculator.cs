/*
 * Gives initialization calculators a shared base whose services are set as properties by MEF
 * through the [Import] attributes, and offers protected helpers that simply forward to those
 * services. Rule checks go to CalculationManager, geometry queries go to GeometryManager, and the
 * current model is read from RevitModelManager each time it is needed. The imported properties
 * stay null until composition has run, so calling any helper before then throws
 * NullReferenceException.
 */
using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB;

namespace BriraLin.RAC.InitializationCalculators
{
    public abstract partial class BaseCalculator
    {
        /// <summary>
        /// MEF composition assigns these properties, not a constructor. Every service below is set
        /// the same way and must be set before a subclass calls a helper that uses it.
        /// </summary>
        [Import]
        internal IFeetUtils FeetUtils { get; set; }
        [Import]
        internal IRevitModelManager RevitModelManager { get; set; }
        [Import]
        internal ICalculationManager CalculationManager { get; set; }
        [Import]
        internal ICreationApplication CreationApplication { get; set; }
        [Import]
        internal IBooleanOperationsUtils BooleanOperationsUtils { get; set; }
        [Import]
        internal IParameterCalculatorFactory ParameterCalculatorFactory { get; set; }
        [Import]
        internal IGeometryCreationUtilities GeometryCreationUtilities { get; set; }
        [Import]
        internal IGeometryManager GeometryManager { get; set; }
        [Import]
        internal ISolidUtils SolidUtils { get; set; }

        /// <summary>
        /// This is read through the manager on every access, so it always reflects whichever model
        /// is current at call time and is never cached.
        /// </summary>
        protected IRevitModel RevitModel
        {
            get
            {
                return this.RevitModelManager.CurrentModel;
            }
        }

        /// <summary>
        /// Evaluates a rule against an intermediate result with the calculator options. The
        /// overload below instead checks a component type, with a flag for instance or type
        /// parameters.
        /// </summary>
        protected bool CalParameterRule(InterResult result, string parameterName, CalculatorOptions options)
        {
            return this.CalculationManager.CalParameterRule(result, parameterName, options);
        }

        protected bool CalParameterRule(ComponentType componentType, string parameterName, bool isInstance)
        {
            return this.CalculationManager.CalParameterRule(componentType, parameterName, isInstance);
        }

        /// <summary>
        /// Takes the model instance as well as the result, and the rule is evaluated by the
        /// manager's parent-rule check.
        /// </summary>
        protected bool CalParentParameterRule(ModelInstance modelInstance, InterResult result, string parameterName, CalculatorOptions options)
        {
            return this.CalculationManager.CalParentParameterRule(modelInstance, result, parameterName, options);
        }

        /// <summary>
        /// These helpers pass the face or instance straight to GeometryManager and return its
        /// answer unchanged.
        /// </summary>
        protected string GetCcms(IFace pFace)
        {
            return this.GeometryManager.GetCcms(pFace);
        }
        protected string GetSsbh(ModelInstance pModelInstance)
        {
            return this.GeometryManager.GetSsbh(pModelInstance);
        }

        protected string GetSgwz(ModelInstance pModelInstance)
        {
            return this.GeometryManager.GetSgwz(pModelInstance);
        }

        protected string GetSgcl(ModelInstance pModelInstance)
        {
            return this.GeometryManager.GetSgcl(pModelInstance);
        }

        protected double GetSsqh(ModelInstance pModelInstance)
        {
            return this.GeometryManager.GetSsqh(pModelInstance);
        }

        protected string GetFaceShape(IFace pFace)
        {
            return this.GeometryManager.GetFaceShape(pFace);
        }

        protected bool IsConcrete(ModelInstance pModelInstance)
        {
            return this.GeometryManager.IsConcrete(pModelInstance);
        }

        protected bool IsKuangJiaLiang(ModelInstance pModelInstance)
        {
            return this.GeometryManager.IsKuangJiaLiang(pModelInstance);
        }
        /// <summary>
        /// A null edge counts as zero length here and is never passed to GetLength.
        /// </summary>
        private double GetEdgeLength(IEdge pCurrentEdge)
        {
            if (pCurrentEdge == null)
            {
                return 0.0;
            }
            return this.GeometryManager.GetLength(pCurrentEdge);
        }
    }
}
