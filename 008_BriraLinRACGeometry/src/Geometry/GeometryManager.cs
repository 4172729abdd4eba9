/*
 * Gathers analytic, model and room-contained instances, links them into analysis documents, and
 * walks those documents to build geometry while reporting progress and honouring cancellation.
 * AnalysisGeometryWithProgress drives the flow. First GetAnalysticAndModelInstances selects and
 * links the instances. Then ComputeTypeIns wraps the analytic ones, children are attached through
 * AssociatedInstances, and the documents with no children start the traversal. Each document is
 * handled by the per-document CalculateGeometryInfo, which reports progress, bumps a timer counter
 * and acts on its AnalysisStatus. The part is exported as Shared, so the geometry cache, the
 * progress counters and the cancel flag are one set of state for every importer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Calculate.CalculateEngine.Timer;
using BriraLin.RAC.Core.Calculate.DocumentOperation;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IGeometryManager))]
    public partial class GeometryManager : IGeometryManager
    {
        /// <summary>
        /// Read only between child documents during the root traversal, just after
        /// DispatcherHelper.DoEvents has run. Setting it therefore makes the traversal return false
        /// at the next child instead of interrupting the item in progress.
        /// </summary>
        private bool _isCanceled;
        /// <summary>
        /// MEF fills these imports after the constructor has run, so none of these services may be
        /// used from the constructor.
        /// </summary>
        [Import]
        private IRevitModelManager _RevitModelManager;
        [Import]
        private IDocumentOperator _documentOperator;
        [Import]
        private ICreationApplication _creationApplication;
        /// <summary>
        /// Geometry cache keyed by ModelInstance.Id. The per-document step checks the runtime type
        /// of an entry to decide which timer counter to update.
        /// </summary>
        private readonly IDictionary<Guid, IBaseGeometry> _geometries;

        /// <summary>
        /// Progress total: every instance gathered by GetAnalysticAndModelInstances, including
        /// model instances that never get an analysis document of their own.
        /// </summary>
        private int _calculateElements;
        /// <summary>
        /// Number of documents whose geometry was created. It is incremented only in the
        /// AllChildProcessed and PreProcessed cases.
        /// </summary>
        private int _calculated;

        public bool IsCanceled
        {
            get { return _isCanceled; }
            set { _isCanceled = value; }
        }

        public GeometryManager()
        {
            _geometries = new Dictionary<Guid, IBaseGeometry>();
        }

        public bool AnalysisGeometryWithProgress(IDictionary<ComponentType, IList<ModelInstance>> insList, Action<int, int, string, string> action, Timers timers)
        {
            // Returns false when cancellation is seen during the traversal, true otherwise.
            IDictionary<Guid, ModelInstance> analyticAndModelInsList = GetAnalysticAndModelInstances(insList);
            IList<GeometryAnalysisDoc> analysticInscollection = ComputeTypeIns(analyticAndModelInsList);
            // A document's children are the documents whose instance lists its Id in
            // AssociatedInstances, ordered by Level. For example, if B's AssociatedInstances holds
            // A.Id, then B becomes a child of A.
            analysticInscollection.Each(r => r.Children = analysticInscollection.Where(p => p.Ins.AssociatedInstances.Contains(r.Id)).OrderBy(_ => _.Ins.Level).ToList());
            // Documents that nothing depends on are taken as the roots passed to the traversal.
            IList<GeometryAnalysisDoc> roots = analysticInscollection.Where(ra => ra.Children.Count == 0).ToList();
            _calculateElements = analyticAndModelInsList.Count;
            return CalculateGeometryInfo(roots, action, timers);
        }

        /// <summary>
        /// Each entry is stored under its Id, and several branches also skip an instance whose
        /// ElementId is already present. Those checks only see instances added by earlier
        /// iterations, so the result depends on the order in which the input dictionary yields its
        /// pairs.
        /// </summary>
        private IDictionary<Guid, ModelInstance> GetAnalysticAndModelInstances(IDictionary<ComponentType, IList<ModelInstance>> insList)
        {
            var result = new Dictionary<Guid, ModelInstance>();
            foreach (var pair in insList)
            {
                if (pair.Key.IsIn(ComponentType.AnalyticElement))
                {
                    // This is null when no model elements were passed in; in that case each
                    // non-hosting analytic instance is kept as it is.
                    var modelTypeInsList = insList.ContainsKey(ComponentType.ModelElement) ? insList[ComponentType.ModelElement] : null;
                    foreach (var ftAnalyticInstance in pair.Value)
                    {
                        var analyticInstance = ftAnalyticInstance;
                        // Hosted instances in a model document are kept directly, without
                        // searching for matching model instances.
                        if (IsHostingComponentAnalytic(analyticInstance))
                        {
                            AddInstanceToDic(result, analyticInstance);
                        }
                        else
                        {
                            if (modelTypeInsList != null)
                            {
                                // A model instance belongs to this analytic instance when its
                                // AnalyticalId equals the analytic ElementId.
                                var modelInstances = modelTypeInsList.Where(modelIns => modelIns.AnalyticalId == analyticInstance.ElementId).ToList();
                                if (modelInstances.Count > 0)
                                {
                                    foreach (var modelInstance in modelInstances)
                                    {
                                        var modelInstance1 = modelInstance;
                                        // A model instance whose ElementId is already in the
                                        // result is skipped entirely, so the analytic Id is not
                                        // recorded on it either.
                                        var intersectedIns = result.Values.Where(_ => _.ElementId == modelInstance1.ElementId).ToList();
                                        if (intersectedIns.Count < 1)
                                        {
                                            AddInstanceToDic(result, modelInstance);
                                            modelInstance.AssociatedInstances.Add(analyticInstance.Id);
                                        }
                                    }
                                }
                                else
                                {
                                    // When no model instance matches, the analytic instance itself
                                    // is kept.
                                    AddInstanceToDic(result, analyticInstance);
                                    // In space element documents, every already-gathered instance
                                    // that lists this analytic Id is linked back through its
                                    // ElementId. IsNested records whether at least one such
                                    // instance was found.
                                    if (_RevitModelManager.IsSpaceElementDocument(analyticInstance.Document.ModelPath.Guid))
                                    {
                                        List<ModelInstance> hostingComponents = result.Values.Where(_ => _.AssociatedInstances.Contains(analyticInstance.Id)).ToList();
                                        foreach (var hostingComponent in hostingComponents)
                                        {
                                            analyticInstance.AssociatedInstances.Add(hostingComponent.ElementId);
                                        }
                                        analyticInstance.IsNested = hostingComponents.Count > 0;
                                    }                                    
                                }
                            }
                            else
                            {
                                AddInstanceToDic(result, analyticInstance);
                            }
                        }
                    }
                }
                else if (pair.Key.IsIn(ComponentType.ModelElement))
                {
                    foreach (var ftAnalyticInstance in pair.Value)
                    {
                        var analyticInstance = ftAnalyticInstance;
                        AddInstanceToDic(result, analyticInstance);
                        // Each model instance records its own AnalyticalId among its associations.
                        analyticInstance.AssociatedInstances.Add(analyticInstance.AnalyticalId);
                    }
                }
                else if (pair.Key.IsIn(ComponentType.Room))
                {
                    // An empty list is used when rooms are passed without an AnalyticElement
                    // entry.
                    var analyticTypeInsList = insList.ContainsKey(ComponentType.AnalyticElement) ? insList[ComponentType.AnalyticElement] : new List<ModelInstance>();
                    foreach (var ftAnalyticInstance in pair.Value)
                    {
                        var roomInstance = ftAnalyticInstance;
                        foreach (var analyticInstance in analyticTypeInsList)
                        {
                            // Analytic instances without a Position are skipped for every room.
                            if (analyticInstance.Position != null)
                            {
                                bool isContained = false;
                                // On the same level, the instance is kept when its geometry box
                                // intersects the room's and no entry with its ElementId exists
                                // yet. A null GeometryPosition leaves isContained false.
                                if (analyticInstance.Level.LevelElementId == roomInstance.Level.LevelElementId)
                                {
                                    if (analyticInstance.GeometryPosition != null)
                                        isContained = analyticInstance.GeometryPosition.Intersects(roomInstance.GeometryPosition);
                                    if (isContained && result.Values.All(_ => _.ElementId != analyticInstance.ElementId))
                                        AddInstanceToDic(result, analyticInstance);
                                }
                                else
                                {
                                    // On a different level, all of these must hold: the same
                                    // project stage, a room on a real level (not -1), room
                                    // geometry present, and an analytic Position.Z at most 2 above
                                    // the room's LevelElevation. For example, with LevelElevation
                                    // 10, a Z of 11.5 passes and a Z of 12.5 fails.
                                    if (roomInstance.Document.ProjectStageGuid == analyticInstance.Document.ProjectStageGuid && roomInstance.LevelElementId != -1 && roomInstance.GeometryPosition != null && analyticInstance.Position.Z <= (roomInstance.LevelElevation + 2))
                                    {
                                        // The analytic vertical extent must straddle the room
                                        // geometry Z, with its min strictly below and its max at
                                        // or above. Its MinPosition.Z must also lie inclusively
                                        // between the room level's MinElevation and MaxElevation.
                                        // For example, with a room Z of 3, an analytic span of
                                        // 2..5 passes and a span of 3..5 fails.
                                        if ((analyticInstance.MinGeometryPosition.Z < roomInstance.GeometryPosition.Z && analyticInstance.MaxGeometryPosition.Z >= roomInstance.GeometryPosition.Z) && roomInstance.Level != null && (roomInstance.Level.MinElevation <= analyticInstance.MinPosition.Z && analyticInstance.MinPosition.Z <= roomInstance.Level.MaxElevation))
                                        {
                                            isContained = analyticInstance.GeometryPosition.Intersects(roomInstance.GeometryPosition);
                                            var roomSolid = roomInstance.GeometryPosition;
                                            if (isContained)
                                            {
                                                // isAllContained tests whether the analytic XY box
                                                // lies inside the room's XY bounds. Both branches
                                                // below add the instance only when no entry with its
                                                // ElementId exists yet.
                                                bool isAllContained = (analyticInstance.MinGeometryPosition.X >= roomSolid.MinX && analyticInstance.MinGeometryPosition.Y >= roomSolid.MinY &&
                                                                     analyticInstance.MaxGeometryPosition.X <= roomSolid.MaxX && analyticInstance.MaxGeometryPosition.Y <= roomSolid.MaxY);

                                                if (isAllContained)
                                                {
                                                    var intersectedInstances = result.Values.Where(_ => _.ElementId == analyticInstance.ElementId).ToList();
                                                    if (intersectedInstances.Count == 0)
                                                        AddInstanceToDic(result, analyticInstance);
                                                }
                                                else
                                                {
                                                    var intersectedInstances = result.Values.Where(_ => _.ElementId == analyticInstance.ElementId).ToList();
                                                    if (intersectedInstances.Count == 0)
                                                        AddInstanceToDic(result, analyticInstance);
                                                }

                                            }
                                        }
                                    }
                                }
                            }                            
                        }

                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The first instance stored under a given Id wins; later ones are ignored without error.
        /// </summary>
        private void AddInstanceToDic(IDictionary<Guid, ModelInstance> dic, ModelInstance ins)
        {
            if (!dic.ContainsKey(ins.Id))
            {
                dic.Add(ins.Id, ins);
            }
        }

        /// <summary>
        /// Only analytic instances get a GeometryAnalysisDoc; the status and associations are taken
        /// from the instance.
        /// </summary>
        private IList<GeometryAnalysisDoc> ComputeTypeIns(IDictionary<Guid, ModelInstance> analyticAndModelInsList)
        {
            IList<GeometryAnalysisDoc> analysisDocs = new List<GeometryAnalysisDoc>();
            foreach (var instancePair in analyticAndModelInsList)
            {
                if (IsAnalytic(instancePair.Value))
                {
                    analysisDocs.Add(new GeometryAnalysisDoc(instancePair.Value, instancePair.Value.Status, instancePair.Value.AssociatedInstances));
                }
            }
            return analysisDocs;
        }

        private bool CalculateGeometryInfo(IList<GeometryAnalysisDoc> roots, Action<int, int, string, string> action, Timers timers)
        {
            foreach (var geometryAnalysisDoc in roots)
            {
                // Children are grouped by document Guid, and each group is ordered by level
                // elevation, highest first. Reversing the list changes only the order of the
                // groups, not the order inside each group.
                var groups = geometryAnalysisDoc.Children.GroupBy(_ => _.Ins.Document.Guid.ToString()).Select(insGroup => insGroup.OrderByDescending(ins => ins.Ins.Level.Elevation));
                var groupsList = groups.ToList();
                groupsList.Reverse();
                foreach (var instances in groupsList)
                {
                    foreach (var ins in instances)
                    {
                        if (!IsCanceled)
                        {
                            // Pumps pending dispatcher work so that progress updates can show and
                            // IsCanceled can change between items.
                            DispatcherHelper.DoEvents();
                            var geometryAnalysisDoc1 = ins;
                            CalculateGeometryInfo(geometryAnalysisDoc1, action, timers.CalculationTimers);

                        }
                        else
                            return false;
                    }
                }
                DispatcherHelper.DoEvents();
                // The root is processed after its children, with no cancellation check of its own.
                CalculateGeometryInfo(geometryAnalysisDoc, action, timers.CalculationTimers);
            }
            return true;
        }

        /// <summary>
        /// Returns null when nothing is cached for the instance Id.
        /// </summary>
        public IBaseGeometry GetGeometry(ModelInstance ins)
        {
            IBaseGeometry result = null;
            if (_geometries.ContainsKey(ins.Id))
            {
                result = _geometries[ins.Id];
            }
            return result;
        }

        public void RemoveGeometry(ModelInstance ins)
        {
            if (_geometries.ContainsKey(ins.Id))
            {
                _geometries.Remove(ins.Id);
            }
        }

        /// <summary>
        /// Calls Clear on each geometry but keeps the entries, so GetGeometry still returns them
        /// afterwards.
        /// </summary>
        public void Clear()
        {
            foreach (var geometry in _geometries)
            {
                geometry.Value.Clear();
            }
        }

        private bool IsAnalytic(ModelInstance ins)
        {
            return ins.ComponentDefinition.ComponentType.IsIn(ComponentType.AnalyticElement);
        }

        /// <summary>
        /// Commit runs whether or not this method started the transaction, so a transaction the
        /// caller already started is committed here too.
        /// </summary>
        private void CalculateGeometryInfo(ITransaction trans, IDocument document)
        {
            // Starts the transaction if it is not running, runs the singleton services, then
            // commits it.
            if (trans.GetStatus() != TransactionStatus.Started)
                trans.Start(":ServiceSoftware");
            _documentOperator.RunSingletonServices(document);
            trans.Commit();
        }

        private void CalculateGeometryInfo(GeometryAnalysisDoc geometryAnalysisDoc, Action<int, int, string, string> action, IDictionary<ComponentType, CalculationTimer> timers)
        {
            // The display name is the GeometryLevel name. Without one it is the ElementId, or the
            // Id Guid when the ElementId is -1.
            var name = geometryAnalysisDoc.Ins.GeometryLevel == null ? (geometryAnalysisDoc.Ins.ElementId != -1 ? geometryAnalysisDoc.Ins.ElementId.ToString() : geometryAnalysisDoc.Ins.Id.ToString()) : geometryAnalysisDoc.Ins.GeometryLevel.Name;
            // Progress is reported before processing. With _calculated at 3, the callback shows 3
            // done while the fourth document is being worked on, and the timer counter becomes 4.
            action(_calculateElements, _calculated, geometryAnalysisDoc.Ins.Document.Name, name);
            var ins = geometryAnalysisDoc.Ins;
            // A cached geometry that is neither AnalyticGeometry nor RoomGeometry updates no
            // counter.
            if (_geometries.ContainsKey(ins.Id))
            {
                if (_geometries[ins.Id] is AnalyticGeometry)
                    timers[ComponentType.AnalyticElement].Counter = _calculated + 1;
                if (_geometries[ins.Id] is RoomGeometry)
                    timers[ComponentType.Room].Counter = _calculated + 1;
            }
            else
            {
                // Any type other than AnalyticElement or Room is counted under ModelElement. The
                // timers dictionary must contain that key, or the indexer throws
                // KeyNotFoundException.
                ComponentType componentType = ins.ComponentDefinition.ComponentType;
                if (componentType != ComponentType.AnalyticElement && componentType != ComponentType.Room)
                    componentType = ComponentType.ModelElement;
                timers[componentType].Counter = _calculated + 1;
            }

            switch (geometryAnalysisDoc.Status)
            {
                // Children are processed recursively before this document is modified.
                case AnalysisStatus.PreviosProcessing:
                    foreach (var child in geometryAnalysisDoc.Children)
                        CalculateGeometryInfo(child, action, timers);
                    ModifyGeometryAnalysis(geometryAnalysisDoc);
                    break;
                case AnalysisStatus.ChildProcessed:
                    ModifyGeometryAnalysis(geometryAnalysisDoc);
                    break;
                // After creation, the parent is marked ChildProcessed, so its next visit takes the
                // ChildProcessed case.
                case AnalysisStatus.AllChildProcessed:
                    CreateGeometryInfo(geometryAnalysisDoc);
                    _calculated++;
                    if (geometryAnalysisDoc.Parent != null)
                        geometryAnalysisDoc.Parent.Status = AnalysisStatus.ChildProcessed;
                    break;
                case AnalysisStatus.PreProcessed:
                    CreateGeometryInfo(geometryAnalysisDoc);
                    _calculated++;
                    ModifyGeometryAnalysis(geometryAnalysisDoc);
                    break;
                // Nothing is created and _calculated is not incremented.
                case AnalysisStatus.NotProcessed:
                    break;
            }
        }

        /// <summary>
        /// The &amp;&amp; means that only hosted instances parse Document.Path. Guid.Parse throws
        /// FormatException when that path is not GUID text.
        /// </summary>
        private bool IsHostingComponentAnalytic(ModelInstance modelInstance)
        {
            return modelInstance.IsHosted && _RevitModelManager.IsUnifomatModelDocument(Guid.Parse(modelInstance.Document.Path));
        }
    }
}
