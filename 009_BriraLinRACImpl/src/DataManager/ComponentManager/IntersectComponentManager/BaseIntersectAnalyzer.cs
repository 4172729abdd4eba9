/*
 * Finds the components that lie near a region of a model, as a base that derived analyzers finish
 * by setting TransElementFilter. The constructor keeps the model and fills the imported services
 * from the shared container. A search turns a bounding box into an outline grown on every side. It
 * then collects the elements whose bounding boxes intersect that outline and that pass
 * TransElementFilter, in the host document and in each linked model. Finally it maps those
 * elements to model instances, adding group instances and the members of group instances, each
 * instance once.
 */
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.Impl.DataManager.ComponentManager.IntersectComponentManager
{
    internal abstract class BaseIntersectAnalyzer
    {
        protected BaseIntersectAnalyzer(IRevitModel revitModel)
        {
            RevitModel = revitModel;
            // Fills the [Import] properties from the shared container; they are null until this
            // runs. A base constructor runs before a derived one, so derived constructors can
            // already use CreationApplication.
            AttributedModelServices.ComposeParts(MefContainer.Container, this);
        }

        [Import]
        protected ICreationApplication CreationApplication { get; set; }

        [Import]
        protected IGeometryCreationUtilities GeometryCreationUtilities { get; set; }

        [Import]
        protected IFeetUtils FeetUtils { get; set; }

        protected IRevitModel RevitModel { get; private set; }

        /// <summary>
        /// A length in millimetres in feet, Revit's internal length unit.
        /// </summary>
        internal static double MillimeterToFt(double millimeter)
        {
            return millimeter / 304.8;
        }

        /// <summary>
        /// A derived class must set this before GetIntersectElements runs. It is combined by AND
        /// with the bounding-box filter, so it decides which kinds of element a search can return.
        /// </summary>
        protected ILogicalOrFilter TransElementFilter { get; set; }

        /// <summary>
        /// Relies on the decoration component types (地面, 天棚, 踢脚, 墙裙, 墙面, 其他面) lying in one
        /// contiguous range of ComponentType values.
        /// </summary>
        protected bool IsDecoration(ModelInstance instance)
        {
            var modelType = instance.ComponentDef.TypeId;
            return modelType >= ComponentType.DiMian && modelType <= ComponentType.QiTaMian;
        }

        protected IOutLine BoundingBoxToOutLine(IBoundingBoxXYZ boundingBox, double offset = 0.003280839895013123)
        {
            // The offset defaults to 1 / 304.8, the same as MillimeterToFt(1). Despite their
            // names, maxXyz holds the transformed Min corner and minXyz the transformed Max
            // corner. The first moves down by offset and the second up, so the outline grows by
            // offset on every side. Example: an untransformed box from (0,0,0) to (2,2,2) with
            // offset 0.5 gives an outline from (-0.5,-0.5,-0.5) to (2.5,2.5,2.5).
            var maxXyz = boundingBox.Transform.OfPoint(boundingBox.Min);
            var minXyz = boundingBox.Transform.OfPoint(boundingBox.Max);
            maxXyz = new XYZ(maxXyz.X - offset, maxXyz.Y - offset, maxXyz.Z - offset);
            minXyz = new XYZ(minXyz.X + offset, minXyz.Y + offset, minXyz.Z + offset);
            return CreationApplication.NewOutLine(maxXyz, minXyz);
        }

        protected IList<IElement> GetIntersectElements(IOutLine outLine, IList<IElementId> idsToExclude = null)
        {
            var elements = new List<IElement>();
            // A null outline gives an empty list. The host document and every linked model use the
            // same AND filter and the same excluded ids. Results are appended host first, then
            // each link in order, with no de-duplication across documents.
            if (outLine != null)
            {
                var bbFilter = CreationApplication.NewBoundingBoxIntersectsFilter(outLine);
                var andFilter = CreationApplication.NewAndFilter(bbFilter, TransElementFilter);
                var collector = CreationApplication.NewCollector(RevitModel.ModelDoc);
                collector.WherePasses(andFilter);
                if (idsToExclude != null && idsToExclude.Any())
                {
                    collector.Excluding(idsToExclude);
                }
                elements.AddRange(collector.ToElements());
                if (RevitModel.LinkRevitModels != null && RevitModel.LinkRevitModels.Any())
                {
                    foreach (var linkRevit in RevitModel.LinkRevitModels)
                    {
                        var linkCollector = CreationApplication.NewCollector(linkRevit.ModelDoc);
                        linkCollector.WherePasses(andFilter);
                        if (idsToExclude != null && idsToExclude.Any())
                        {
                            linkCollector.Excluding(idsToExclude);
                        }
                        elements.AddRange(linkCollector.ToElements());
                    }
                }
            }
            return elements;
        }

        protected IList<ModelInstance> GetModelInstances(IEnumerable<IElement> elements)
        {
            var retList = new List<ModelInstance>();
            foreach (var element in elements)
            {
                var modelInstance = RevitModel.ModelComponentManager.GetModelInstance(element);
                // An element whose own instance is not yet listed is added and needs no more
                // checks. When it has no instance, or its instance is already listed, the group
                // checks run. A group-flagged element adds the instance of its group element, and
                // an element that resolves to a group instance adds each member's component
                // instance. The Contains checks keep each instance once, in first-seen order.
                if (modelInstance != null && !retList.Contains(modelInstance))
                {
                    retList.Add(modelInstance);
                    continue;
                }

                var flag = element.GetRacExtendData();
                if (flag == RacComponentFlag.Group)
                {
                    var groupElement = RevitModel.ModelDoc.GetElement(element.GroupId);
                    if (groupElement != null)
                    {
                        var groupInstance = RevitModel.ModelComponentManager.GetModelInstance(groupElement);
                        if (groupInstance != null && !retList.Contains(groupInstance))
                        {
                            retList.Add(groupInstance);
                        }
                    }
                }
                var instance = RevitModel.ModelComponentManager.GetGroupInstance(element);
                if (instance != null)
                {
                    foreach (var memberId in instance.Members)
                    {
                        modelInstance = RevitModel.ModelComponentManager.GetComponentInstance(memberId);
                        if (modelInstance != null && !retList.Contains(modelInstance))
                        {
                            retList.Add(modelInstance);
                        }
                    }
                }
            }
            return retList;
        }
    }
}
