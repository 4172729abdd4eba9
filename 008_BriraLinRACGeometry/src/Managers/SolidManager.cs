/*
 * Builds, for the active Revit model, a map from each family instance's UniqueId to the part of
 * its solid that intersects the finished level's plane solid. GetModelFamilyInstances gathers
 * instances from every Instances entry and keeps one per element id. GetModelFamilyInstanceSolids
 * runs GetSolid on each of them, which takes the first valid solid from the instance's geometry
 * and intersects it with the solid built from GetPlaneLiangGeometry's plane. With
 * AppSettings.CrossThreading on, instances run through Parallel.ForEach under _locker and failures
 * are shown in a message box; otherwise they run in order and failures are rethrown. The [Import]
 * properties are filled by MEF and must be composed before any method runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.Geometry.Core.BanGeometries;
using BriraLin.RAC.Geometry.Core.LiangGeometries;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.Geometry.Managers
{
    using System;
    using System.ComponentModel.Composition;

    using BriraLin.RAC.Core.Calculate.Geometry;
    using BriraLin.RAC.Core.Core.RevitModel;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Geometry.Core;
    using BriraLin.RAC.Geometry.Core.BanGeometries;
    using BriraLin.RAC.Geometry.Core.LiangGeometries;
    using BriraLin.RvtWrapper.Core.Creation;
    using BriraLin.RvtWrapper.Core.DB;
    using BriraLin.RvtWrapper.Core.Utilities;

    internal class SolidManager
    {
        #region Properties
        private readonly object _locker;
        private readonly object m_SaveLocker;
        /// <summary>
        /// Set from the constructor's threads argument; when true, every handler call in
        /// GetModelFamilyInstanceSolids returns at once, so the returned map is empty.
        /// </summary>
        private readonly bool _Error;

        /// <summary>
        /// MEF fills this and the other [Import] properties during composition;
        /// GetModelFamilyInstanceSolids and GetModelInstances dereference this one without a null
        /// check.
        /// </summary>
        [Import]
        private IRevitModelManager _RevitModelManager { get; set; }

        [Import]
        private IGeometryManager _GeometryManager { get; set; }

        [Import]
        private IBooleanOperationsUtils _BooleanOperationsUils { get; set; }

        [Import]
        private ICreationApplication _CreationApplication { get; set; }

        [Import]
        private ISolidUtils _SolidUtils { get; set; }

        [Import]
        private IGeometryCreationUtilities _GeometryCreationUtilities { get; set; }

        #region Status & Boundaries

        internal Status _Status { get; private set; }
        internal IList<Boundary> _Boundaries { get; private set; }

        #endregion
        #endregion

        #region Constructors
        internal SolidManager(ModelInstance model, bool threads)
        {
            this._locker = new object();
            this.m_SaveLocker = new object();
            this._Error = threads;
        }
        #endregion

        #region Methods
        #region Get Plane

        /// <summary>
        /// Returns null when the manager, active model, document or its Level_Finished is missing;
        /// in GetSolid a null here leads to a NullReferenceException on BindedBanGeometry, which
        /// its catch blocks handle like any other failure.
        /// </summary>
        private IBaseLiangGeometry GetPlaneLiangGeometry()
        {
            var modelManager = _RevitModelManager;
            if (modelManager == null || modelManager.ActiveRevitModel == null || modelManager.ActiveRevitModel.Document == null)
                return null;

            var levelFinished = modelManager.ActiveRevitModel.Document.Level_Finished;
            if (levelFinished == null)
                return null;

            return levelFinished.GetPlaneLiangGeometry(geom: _GeometryManager);
        }

        #endregion

        #region Get Solid

        public IDictionary<string, ISolid> GetModelFamilyInstanceSolids()
        {
            var result = new Dictionary<string, ISolid>();

            var model = _RevitModelManager.ActiveRevitModel;

            // Checking the model and document here also keeps GetModelInstances from returning
            // null, which GetModelFamilyInstances would otherwise pass to OfType and fail on.
            if (model == null || model.Document == null)
            {
                return result;
            }

            var modelInstances = GetModelFamilyInstances();
            Action<ModelInstance> handler = delegate(ModelInstance i)
            {
                // In cross-threading mode each instance does its work only while holding _locker,
                // so the shared dictionary is written by one thread at a time. Each instance waits
                // until the lock is free, so no instance is left out.
                if (AppSettings.CrossThreading)
                {
                    Monitor.Enter(_locker);
                }

                try
                {
                    if (this._Error)
                        return;

                    // Instances are deduplicated by element id, not UniqueId, so this check stops
                    // Add from throwing when two kept instances share a UniqueId; the first one
                    // processed wins.
                    if (result.ContainsKey(i.UniqueId))
                        return;

                    #region Get solid

                    // Because GetSolid runs while _locker is held, the parallel loop does its
                    // geometry work one instance at a time; only the scheduling is parallel.
                    var solid = GetSolid(i);
                    if (solid != null)
                    {
                        result.Add(i.UniqueId, solid);
                    }

                    #endregion
                }
                catch (System.Threading.ThreadInterruptedException exception)
                {
                    if (!AppSettings.CrossThreading)
                        throw exception;
                    System.Windows.MessageBox.Show(exception.Message);
                }
                catch (System.Threading.ThreadAbortException exception)
                {
                    if (!AppSettings.CrossThreading)
                        throw exception;
                    System.Windows.MessageBox.Show(exception.Message);
                }
                catch (Exception exception)
                {
                    if (!AppSettings.CrossThreading)
                        throw exception;
                    System.Windows.MessageBox.Show(exception.Message);
                }
                finally
                {
                    // Exit only runs in cross-threading mode, which is the only mode where the
                    // lock is taken. The lock is taken before the try, so this Exit only runs
                    // once it is held.
                    if (AppSettings.CrossThreading)
                        Monitor.Exit(_locker);
                }
            };

            // In sequential mode the handler rethrows, this catch rethrows again, and the loop
            // stops at the failing instance, so later instances are never added; in
            // cross-threading mode the handler has already caught its own failures.
            try
            {
                if (AppSettings.CrossThreading)
                {
                    System.Threading.Tasks.Parallel.ForEach(modelInstances, handler);
                }
                else
                {
                    foreach (var modelInstance in modelInstances)
                    {
                        handler(modelInstance);
                    }
                }
            }
            catch (System.Threading.ThreadInterruptedException interruptedException)
            {
                if (!AppSettings.CrossThreading)
                    throw interruptedException;
                System.Windows.MessageBox.Show(interruptedException.Message);
            }
            catch (System.Threading.ThreadAbortException abortException)
            {
                if (!AppSettings.CrossThreading)
                    throw abortException;
                System.Windows.MessageBox.Show(abortException.Message);
            }
            catch (Exception exception)
            {
                if (!AppSettings.CrossThreading)
                    throw exception;
                System.Windows.MessageBox.Show(exception.Message);
            }

            return result;
        }

        private ISolid GetSolid(ModelInstance modelInstance)
        {
            try
            {
                #region GeometryElement

                var geometryElement = _CreationApplication.GetGeometryElement(modelInstance.HistoryGeometryInstance.Id, false);
                // Picks the first element that is a solid and passes IsSolidValid; if none does,
                // solid is null and is handed to the boolean operation as is.
                var solid =
                    geometryElement.FirstOrDefault(i => i is ISolid && _SolidUtils.IsSolidValid(i as ISolid)) as ISolid;

                #endregion

                #region Intersect with level
                // The level plane is looked up again for every instance, each time through the
                // active model.
                var planeLevelLiangGeometry = GetPlaneLiangGeometry();
                var plane = planeLevelLiangGeometry.BindedBanGeometry as IPlane;
                var planeSolid = plane.GetPSolid() as ISolid;

                // Intersect keeps only the volume common to the instance solid and the level
                // plane's solid, so the stored solid is the instance cut down to that region.
                var result = _BooleanOperationsUils.ExecuteBooleanOperation(solid, planeSolid, BooleanOperationsType.Intersect);

                return result;
                #endregion
            }
            catch (System.Threading.ThreadInterruptedException exception)
            {
                if (!AppSettings.CrossThreading)
                    throw exception;
                // For example, UniqueId abc and message Failed give "modelInstance = abc", then a
                // carriage return, then "Failed".
                var message = string.Format("modelInstance = {0}\r{1}", modelInstance.UniqueId, exception.Message);
                System.Windows.MessageBox.Show(message);
            }
            catch (System.Threading.ThreadAbortException exception)
            {
                if (!AppSettings.CrossThreading)
                    throw exception;
                var message = string.Format("modelInstance = {0}\r{1}", modelInstance.UniqueId, exception.Message);
                System.Windows.MessageBox.Show(message);
            }
            catch (Exception exception)
            {
                if (!AppSettings.CrossThreading)
                    throw exception;
                var message = string.Format("modelInstance = {0}\r{1}", modelInstance.UniqueId, exception.Message);
                System.Windows.MessageBox.Show(message);
            }

            // Reached only after a catch in cross-threading mode has shown its message, so a null
            // here marks a failed instance, which the caller leaves out of the map.
            return null;
        }
        #endregion

        #region RevitModelInstance

        /// <summary>
        /// Returns null when there is no active model or document; otherwise returns the document's
        /// own Instances list.
        /// </summary>
        private IList<Instances> GetModelInstances()
        {
            var model = _RevitModelManager.ActiveRevitModel;
            if (model == null || model.Document == null) return null;

            return model.Document.Instances;
        }

        private IList<ModelInstance> GetModelFamilyInstances()
        {
            var modelInstances = new List<ModelInstance>();
            var intances = GetModelInstances();
            // Each Instances entry asks its model for its family symbol elements, including family
            // instances; null results are skipped.
            intances.OfType<Instances>().ToList().ForEach(i =>
                                                          {
                                                              var modelFamilyInstances = i.Model.GetFamilySymbolElements(i, FamilySymbolTypeAllFlag.IncludeFamilyInstance);

                                                              if (modelFamilyInstances != null)
                                                                  modelInstances.AddRange(modelFamilyInstances);
                                                          });
            // Drops instances with no element id, then keeps the first of each group sharing an id
            // value, in list order; for ids 5, 5, 7 the result holds two instances, the first one
            // with id 5 and the one with id 7.
            return modelInstances.Where(i => i._ElementId != null).GroupBy(i => i._ElementId.Value).Select(i => i.First()).ToList();
        }

        #endregion
        #endregion
    }
}
