using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries
{
    /// <summary>
    /// A stair component as the run geometry reads it: its element's document.
    /// </summary>
    internal class StairsRevitRep
    {
        internal StairsRevitRep(IElement element)
        {
            Document = new StairsModelDocument(element == null ? null : element.Document);
        }

        internal StairsModelDocument Document { get; private set; }
    }

    /// <summary>
    /// A component's data: its id and the elements it is made of (a Revit component is its one element).
    /// </summary>
    internal class InstanceFoundation
    {
        internal InstanceFoundation(ModelInstance instance)
        {
            Id = instance.Id;
            SubComponentElements = instance.Instance == null ? new List<IElementId>() : new List<IElementId> { instance.Instance.Id };
        }

        internal Guid Id { get; private set; }

        internal IList<IElementId> SubComponentElements { get; private set; }
    }

    /// <summary>
    /// A document as the stair geometry reads it: its elements, its stairs and runs, and its landings by their
    /// (integer) ids.
    /// </summary>
    internal class StairsModelDocument
    {
        private readonly IDocument _document;

        internal StairsModelDocument(IDocument document)
        {
            _document = document;
        }

        internal IElement GetElement(IElementId id)
        {
            return _document == null || id == null ? null : _document.GetElement(id);
        }

        internal IStairs GetStairsById(IElementId id)
        {
            return GetElement(id) as IStairs;
        }

        internal IStairsRun GetStairsRunById(int id)
        {
            return GetElement(GeometryServices.CreationApplication.NewElementId(id)) as IStairsRun;
        }

        /// <summary>
        /// The landings of the document by their ids.
        /// </summary>
        internal IDictionary<int, StairsLandingData> AllStairsLangding
        {
            get
            {
                return _document == null ? new Dictionary<int, StairsLandingData>()
                    : _document.GetAllElements().OfType<IStairsLanding>().ToDictionary(l => l.Id.IntegerValue, l => new StairsLandingData(l));
            }
        }
    }

    /// <summary>
    /// A landing as the run geometry reads it (lengths in feet).
    /// </summary>
    internal class StairsLandingData
    {
        private readonly IStairsLanding _landing;

        internal StairsLandingData(IStairsLanding landing)
        {
            _landing = landing;
        }

        /// <summary>
        /// The landing slab's width through it (its thickness).
        /// </summary>
        internal double Width
        {
            get { return _landing.Thickness; }
        }

        internal double CrossLength
        {
            get { return _landing.CrossLength(); }
        }

        /// <summary>
        /// The placement of a landing set as a system part; a landing of a stair has none (it is where its stair is).
        /// </summary>
        internal MepLocation MepLocation
        {
            get { return null; }
        }

        internal ILevel BaseLevel
        {
            get { return _landing.Document.GetElement(_landing.LevelId) as ILevel; }
        }
    }

    /// <summary>
    /// Where a system part is placed: its whole transform.
    /// </summary>
    internal class MepLocation
    {
        internal Transform Total { get; set; }
    }

    /// <summary>
    /// A transform of the stair geometry (over the Revit wrapper's).
    /// </summary>
    internal class Transform
    {
        private Transform(ITransform transform)
        {
            Value = transform;
        }

        internal ITransform Value { get; private set; }

        internal static Transform Identity
        {
            get { return new Transform(GeometryServices.CreationApplication.NewTransformTranslation(XYZ.Zero)); }
        }

        internal Transform Inverse
        {
            get { return new Transform(Value.Inverse); }
        }
    }

    /// <summary>
    /// The unit the stair geometry gives lengths in: millimetres per foot.
    /// </summary>
    internal static class MeasureUtils
    {
        internal const double MM_UNIT = GeometryUtils.Feet2MilliMeter;
    }

    /// <summary>
    /// The data packages of the project model; the spatial one holds the run dimensions of the stair components.
    /// </summary>
    internal static class PackageInstance
    {
        internal static readonly SpatialPackage spatialPackage = new SpatialPackage();
    }

    internal class SpatialPackage
    {
        internal StairsRunDimList ElementRunDimList
        {
            get { return new StairsRunDimList(); }
        }
    }

    /// <summary>
    /// The run dimensions of the stair components of the current model, by component id: those of a stair's first
    /// run; a component that is not a stair with a run has none.
    /// </summary>
    internal class StairsRunDimList
    {
        internal bool ContainsKey(Guid id)
        {
            return Find(id) != null;
        }

        internal StairsRunDim this[Guid id]
        {
            get
            {
                var stairs = Find(id);
                if (stairs == null)
                {
                    throw new KeyNotFoundException("No stair with a run has the component id " + id + ".");
                }
                var run = stairs.FirstRun();
                var landing = stairs.GetStairsLandings().Select(l => stairs.Document.GetElement(l)).OfType<IStairsLanding>().FirstOrDefault();
                return new StairsRunDim
                {
                    RunWidth = run.ActualRunWidth * MeasureUtils.MM_UNIT,
                    RiserNum = run.ActualRisersNumber,
                    TreadNum = run.ActualTreadsNumber,
                    GoingLength = stairs.ActualTreadDepth * MeasureUtils.MM_UNIT,
                    CrossLength = landing == null ? 0.0 : landing.CrossLength() * MeasureUtils.MM_UNIT
                };
            }
        }

        private static IStairs Find(Guid id)
        {
            var manager = MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            var model = manager == null ? null : manager.CurrentModel;
            var instance = model == null ? null : model.ModelComponentManager.GetComponentInstance(id);
            var stairs = instance == null ? null : instance.Instance as IStairs;
            return stairs == null || stairs.FirstRun() == null ? null : stairs;
        }
    }

    /// <summary>
    /// A stair run's dimensions (mm): its width, risers, treads, going (tread depth) and the landing's cross length.
    /// </summary>
    internal class StairsRunDim
    {
        internal double RunWidth { get; set; }
        internal int RiserNum { get; set; }
        internal int TreadNum { get; set; }
        internal double GoingLength { get; set; }
        internal double CrossLength { get; set; }
    }
}
