using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine
{
    public interface ICalculationManager
    {
        /// <summary>
        /// Set to stop the calculation; Calculate checks it between instances.
        /// </summary>
        bool IsCanceled { get; set; }

        /// <summary>
        /// The component types of the instances given to Init.
        /// </summary>
        IEnumerable<ComponentType> ComponentTypesCalculated { get; }

        /// <summary>
        /// Takes the instances the next Calculate works on.
        /// </summary>
        void Init(IDictionary<ComponentType, IList<ModelInstance>> modelInstances);

        /// <summary>
        /// Calculates the instances given to Init; returns when all are done or the calculation
        /// is cancelled.
        /// </summary>
        void Calculate();

        /// <summary>
        /// How far the running Calculate has come.
        /// </summary>
        CalculationProgress GetProgress();

        /// <summary>
        /// Applies the project parameter rule named parameterName to the result; false when no
        /// rule applies.
        /// </summary>
        bool CalParameterRule(InterResult result, string parameterName, CalculatorOptions options);

        /// <summary>
        /// Whether a project parameter rule named parameterName applies to the component type,
        /// for instance (true) or type (false) parameters.
        /// </summary>
        bool CalParameterRule(ComponentType componentType, string parameterName, bool isInstance);

        /// <summary>
        /// Applies the parent instance's project parameter rule named parameterName to the result;
        /// false when no rule applies.
        /// </summary>
        bool CalParentParameterRule(ModelInstance modelInstance, InterResult result, string parameterName, CalculatorOptions options);

        IDictionary<XYZ, IList<IGrid>> GridsNodes { get; } 

        ComponentProperty GetProperty(ModelInstance modelInstance, string attributeName, bool isRealCalculate);

        /// <summary>
        /// Returns results keyed by Guid, each holding a list of analysis properties across solids.
        /// </summary>
        IDictionary<Guid, IList<AnalysisPropertyInterSolids>> CalculateModelInstances(IDictionary<ComponentType, IList<ModelInstance>> modelInstances);

        /// <summary>
        /// Progress variant that reports through the callback instead of returning results; the
        /// callback gets two ints and two strings.
        /// </summary>
        void CalculateModelInstances(IDictionary<ComponentType, IList<ModelInstance>> modelInstances,Action<int,int,string,string> action);

        void Cancel();

        void ClearAll();
    }
}
