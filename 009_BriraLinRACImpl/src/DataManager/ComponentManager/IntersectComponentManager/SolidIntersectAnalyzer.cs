/*
 * Finds the model instances whose elements lie near a solid. It gives the base analyzer a filter
 * and runs the base bounding-box search on the solid's box.
 */
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.Impl.DataManager.ComponentManager.IntersectComponentManager
{
    internal class SolidIntersectAnalyzer : BaseIntersectAnalyzer
    {
        /// <summary>
        /// Set when the calculation the search serves is canceled.
        /// </summary>
        internal bool IsCanceled { get; set; }

        public SolidIntersectAnalyzer(IRevitModel revitModel)
            : base(revitModel)
        {
            // The pieces are joined by OR, so an element passes if it matches the CommonUtils
            // filter or any one of the four categories. The base class then combines this with the
            // bounding-box filter by AND. The first category is given by its raw enum value.
            var filters = new List<IElementFilter>();
            filters.Add(CommonUtils.GetTransElementFilter());
            filters.Add(CreationApplication.NewCategoryFilter(unchecked((BuiltInCategory)(-2000096))));
            filters.Add(CreationApplication.NewCategoryFilter(BuiltInCategory.OST_Mass));
            filters.Add(CreationApplication.NewCategoryFilter(BuiltInCategory.OST_StairsRuns));
            filters.Add(CreationApplication.NewCategoryFilter(BuiltInCategory.OST_StairsLandings));
            TransElementFilter = CreationApplication.NewOrFilter(filters);
        }

        internal IList<ModelInstance> GetIntersectComponents(ISolid solid, double offset = 0.003280839895013123)
        {
            // Any exception is logged and turned into an empty list, so a caller sees a failed
            // search the same as one that found nothing. The offset is passed on to
            // BoundingBoxToOutLine and grows the solid's box by that much on every side.
            try
            {
                var boundingBox = solid.GetBoundingBox();
                var outLine = BoundingBoxToOutLine(boundingBox, offset);
                var intersectElements = GetIntersectElements(outLine);
                return GetModelInstances(intersectElements);
            }
            catch (Exception ex)
            {
                FrameworkSetting.Logger.Error("SolidIntersectAnalyzer.GetIntersectComponents.", ex);
                return new List<ModelInstance>();
            }
        }
    }
}
