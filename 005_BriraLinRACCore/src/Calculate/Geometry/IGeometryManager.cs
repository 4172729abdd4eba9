using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.CalculateEngine.Timer;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.Calculate.Geometry
{
    public interface IGeometryManager
    {
        /// <summary>
        /// Settable, so a caller can flag cancellation while analysis runs.
        /// </summary>
        bool IsCanceled { get; set; }

        IBaseGeometry GetGeometry(ModelInstance modelInstance);

        void RemoveGeometry(ModelInstance modelInstance);

        /// <summary>
        /// Returns a bool; the progress callback and timers are optional and default to null.
        /// </summary>
        bool AnalysisGeometryWithProgress(IDictionary<ComponentType, IList<ModelInstance>> modelInstances,Action<int,int,string,string> action=null, Timers timers=null);

        void Clear();
    }
}
