/*
 * Finds the model instances whose geometry lies near a given instance by searching a box around
 * that instance's element. The constructor combines five filters with OR and assigns the result to
 * the inherited TransElementFilter. GetIntersectComponents turns the element's bounding box into
 * an outline padded by MillimeterToFt(1). It then queries the inherited GetIntersectElements with
 * the element's own id excluded, maps the hits to model instances, and drops decorations and the
 * source instance.
 */
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;

namespace BriraLin.RAC.Impl.DataManager.ComponentManager.IntersectComponentManager
{
    /// <summary>
    /// 通用分析器
    /// </summary>
    internal class CommonIntersectAnalyzer : BaseIntersectAnalyzer
    {
        public CommonIntersectAnalyzer(IRevitModel revitModel)
            : base(revitModel)
        {
            // An element is matched when it passes any one of these filters, because they are
            // joined with OR below.
            List<IElementFilter> elementFilters = new List<IElementFilter>();
            elementFilters.Add(CommonUtils.GetTransElementFilter());
            elementFilters.Add(CreationApplication.NewCategoryFilter(BuiltInCategory.Walls));
            elementFilters.Add(CreationApplication.NewCategoryFilter(BuiltInCategory.Floors));
            elementFilters.Add(CreationApplication.NewCategoryFilter(BuiltInCategory.FloorsModel));
            elementFilters.Add(CreationApplication.NewCategoryFilter(BuiltInCategory.TempWalls));
            TransElementFilter = CreationApplication.NewOrFilter(elementFilters);
        }

        internal IList<ModelInstance> GetIntersectComponents(ModelInstance instance)
        {
            List<ModelInstance> list = new List<ModelInstance>();

            IElement element = RevitModel.ModelComponentManager.GetRevitElement(instance);
            if (element == null)
            {
                return list;
            }
            // Any exception is logged, and the list is returned as built so far, so a failure
            // part-way through the loop gives a partial result instead of propagating.
            try
            {
                IGeometryElement geo = element.get_Geometry();
                if (geo == null)
                {
                    return list;
                }
                IBoundingBoxXYZ bound = geo.GetBoundingBox();
                if (bound == null)
                {
                    return list;
                }
                // The padding value goes into BoundingBoxToOutLine with the box; a null box or
                // outline ends the search with an empty list.
                double offect = MillimeterToFt(1);
                IOutLine oline = BoundingBoxToOutLine(bound, offect);
                if (oline == null)
                {
                    return list;
                }
                IList<IElement> elements = GetIntersectElements(oline, new List<IElementId> { element.Id });
                IList<ModelInstance> instancelist = GetModelInstances(elements);

                foreach (ModelInstance instanc in instancelist)
                {
                    if (IsDecoration(instanc))
                    {
                        continue;
                    }
                    // This compares instance ids, so the source instance never appears in its own
                    // result.
                    if (instanc.Id.Equals(instance.Id))
                    {
                        continue;
                    }
                    list.Add(instanc);
                }                
            }
            catch (System.Exception ex)
            {
                FrameworkSetting.Logger.Error("分析通用构件错误", ex);
            }

            return list;
        }
    }



}
