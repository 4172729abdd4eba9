/*
 * Pairs a model instance with opening parameters that are read once, during construction.
 * LoadOpeningInfo takes the first relation that is opening-like with type Hole or
 * RectangleOpening, and copies its path, width and depth into a new OpeningParams. When no such
 * relation exists, OpeningParam keeps its default value. Both properties have private setters, so
 * only this class assigns them.
 */
using System;
using System.Linq;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service
{
    public class ModelInstanceWithOpeningInfo
    {
        public BriraLin.RAC.Core.RevitUtilities.OpeningParams OpeningParam
        {
            get;
            private set;
        }

        public ModelInstance ModelInstance
        {
            get;
            private set;
        }

        public ModelInstanceWithOpeningInfo(ModelInstance modelInstance)
        {
            ModelInstance = modelInstance;
            LoadOpeningInfo();
        }

        //根据产品类型添加开口信息
        private void LoadOpeningInfo()
        {
            var opening =
                ModelInstance.Relations.AdvanceQuery(
                             r =>
                             r.IsOpeningLike &&
                             ( ( r as Opening ).OpeningType == OpenningType.Hole ||
                               ( r as Opening ).OpeningType == OpenningType.RectangleOpening )).FirstOrDefault() as
                         Opening;

            if(opening == null)
            {
                return;
            }

            // DepthOffset is 3500 plus the opening width when some relation in the opening's
            // container has an instance whose IsSubComponent relations contain this ModelInstance;
            // otherwise it is 0. A width of 900 gives 4600. The explicit cast throws
            // InvalidCastException if the container is not an IInstanceContainer.
            OpeningParam = new OpeningParams {
                                                 Path = opening.Path,
                                                 Width = opening.Width,
                                                 Depth = opening.Depth,
                                                 DepthOffset =
                                                     ( ( IInstanceContainer )opening.Container ).Relations.AdvanceQuery(
                                                              o =>
                                                              o.Inst.Relations.Query("IsSubComponent").Contains(
                                                                       ModelInstance))
                                                                                                .Count() >
                                                     0 ?
                                                     3500 + opening.Width :
                                                         0
                                             };
        }
    }
}
