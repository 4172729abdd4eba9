using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine
{
    public interface ICalculationManager
    {
        bool IsCanceled { get; }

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
