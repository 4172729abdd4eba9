using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate.CalculateEngine.Timer;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.DB;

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

        /// <summary>
        /// The intersection solids found so far, by instance id.
        /// </summary>
        IDictionary<Guid, IList<AnalysisPropertyInterSolids>> SolidsForIntersection { get; }

        /// <summary>
        /// The solids of the instance that take part in intersections.
        /// </summary>
        IList<ISolid> GetSolidsSetForIntersection(ModelInstance modelInstance);

        IList<ISolid> GetModelInstanceSolids(Guid modelInstanceId, IRevitModel revitModel);

        IList<IFace> GetModelInstanceFaces(Guid modelInstanceId, IRevitModel revitModel);

        /// <summary>
        /// 所属部位 of the instance.
        /// </summary>
        string GetSsbh(ModelInstance modelInstance);

        string GetSgwz(ModelInstance modelInstance);

        /// <summary>
        /// 施工措施 of the instance.
        /// </summary>
        string GetSgcl(ModelInstance modelInstance);

        double GetSsqh(ModelInstance modelInstance);

        /// <summary>
        /// 延伸面 (the kind of surface) of the face.
        /// </summary>
        string GetCcms(IFace face);

        string GetFaceShape(IFace face);

        bool IsConcrete(ModelInstance modelInstance);

        /// <summary>
        /// Whether the instance is a frame beam (框架梁).
        /// </summary>
        bool IsKuangJiaLiang(ModelInstance modelInstance);

        double GetLength(IEdge edge);
    }
}
