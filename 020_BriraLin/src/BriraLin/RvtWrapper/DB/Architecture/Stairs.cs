using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RvtWrapper.DB.Architecture
{
    #region Class Stairs implementation

    /// <summary>
    /// The attribute ties the Revit stairs type to its interface and this wrapper, so a Revit
    /// Stairs element is exposed as IStairs.
    /// </summary>
    [TypeMatcher(typeof(Autodesk.Revit.DB.Architecture.Stairs), typeof(Core.DB.Architecture.IStairs), typeof(Stairs))]
    internal class Stairs : Element,
        Core.DB.Architecture.IStairs
    {
        #region Class properties

        public Autodesk.Revit.DB.Architecture.Stairs RevitStairs
        {
            get { return (Autodesk.Revit.DB.Architecture.Stairs)RvtElement; }
        }
        #endregion

        #region Constructing
        public Stairs(Autodesk.Revit.DB.Architecture.Stairs stairs) : base(stairs)
        {
        }
        #endregion

        #region Class implementation
        /// <summary>
        /// Returns all railing Ids associated with the current Stair.
        /// </summary>
        public ICollection<Core.DB.IElementId> GetAssociatedRailings()
        {
            // The Revit result is cast with "as", so a result that is not an ElementId collection
            // becomes null and the Select below throws.
            var rvtResult = RvtStairs.GetAssociatedRailings() as ICollection<Autodesk.Revit.DB.ElementId>;
            // Each Revit id is wrapped in a new ElementId and copied into a fresh list, so callers
            // never hold the Revit collection itself.
            return rvtResult.Select(i => new ElementId(i)).Cast<Core.DB.IElementId>().ToList();
        }

        /// <summary>
        /// Returns all the landing Ids for the current stair.  
        /// </summary>
        public ICollection<Core.DB.IElementId> GetStairsLandings()
        {
            var rvtResult = RvtStairs.GetStairsLandings() as ICollection<Autodesk.Revit.DB.ElementId>;
            return rvtResult.Select(i => new ElementId(i)).Cast<Core.DB.IElementId>().ToList();
        }

        /// <summary>
        /// Returns all the run Ids for the current stair.  
        /// </summary>
        public ICollection<Core.DB.IElementId> GetStairsRuns()
        {
            var rvtResult = RvtStairs.GetStairsRuns() as ICollection<Autodesk.Revit.DB.ElementId>;
            return rvtResult.Select(i => new ElementId(i)).Cast<Core.DB.IElementId>().ToList();
        }

        /// <summary>
        /// Returns the support Ids for the current stair.  
        /// </summary>
        public ICollection<Core.DB.IElementId> GetStairsSupports()
        {
            var rvtResult = RvtStairs.GetStairsSupports() as ICollection<Autodesk.Revit.DB.ElementId>;
            return rvtResult.Select(i => new ElementId(i)).Cast<Core.DB.IElementId>().ToList();
        }

        /// <summary>
        /// Check if the stair is in editting mode.  
        /// </summary>
        public bool IsInEditMode()
        {
            return RvtStairs.IsInEditMode();
        }
        #endregion

        #region Properties implementation
        /// <summary>
        /// The StairsType of this Stairs element.   
        /// </summary>
        public Core.DB.Architecture.IStairsType StairsType
        {
            // The type is looked up by id in the element's own document. A type id that does not
            // resolve to a StairsType still yields a wrapper, but around null.
            get { return new StairsType(RvtElement.Document.GetElement(RevitStairs.GetTypeId()) as Autodesk.Revit.DB.Architecture.StairsType); }
        }

        /// <summary>
        /// The actual height of one riser.   
        /// </summary>
        public double ActualRiserHeight
        {
            get { return RvtStairs.ActualRiserHeight; }
        }

        /// <summary>
        /// The actual number of risers.   
        /// </summary>
        public int ActualRisersNumber
        {
            get { return RvtStairs.ActualRisersNumber; }
        }

        /// <summary>
        /// The actual tread depth of the Stairs.   
        /// </summary>
        public double ActualTreadDepth
        {
            get { return RvtStairs.ActualTreadDepth; }
            // The value is passed to Revit as it is; any range check or error comes from Revit
            // itself.
            set { RvtStairs.ActualTreadDepth = value; }
        }

        /// <summary>
        /// The actual number of tread depth.   
        /// </summary>
        public int ActualTreadsNumber
        {
            get { return RvtStairs.ActualTreadsNumber; }
        }

        /// <summary>
        /// The base elevation of the stair.   
        /// </summary>
        public double BaseElevation
        {
            get { return RvtStairs.BaseElevation; }
        }

        /// <summary>
        /// Desired Number of Risers Setting.  
        /// </summary>
        public int DesiredRisersNumber
        {
            get { return RvtStairs.DesiredRisersNumber; }
            // The value goes straight to Revit, and the Actual* values read back what Revit
            // derives from it.
            set { RvtStairs.DesiredRisersNumber = value; }
        }

        /// <summary>
        /// The height of the stairs.   
        /// </summary>
        public double Height
        {
            get { return RvtStairs.Height; }
            set { RvtStairs.Height = value; }
        }

        /// <summary>
        /// The number of stories used to generate this stair.
        /// </summary>
        public int NumberOfStories
        {
            get { return RvtStairs.NumberOfStories; }
        }

        /// <summary>
        /// The end elevation of the stair.   
        /// </summary>
        public double TopElevation
        {
            get { return RvtStairs.TopElevation; }
        }
        #endregion

        #region Private properties
        /// <summary>
        /// This is the same cast as RevitStairs, used inside this class for all Revit calls.
        /// </summary>
        internal Autodesk.Revit.DB.Architecture.Stairs RvtStairs
        {
            get { return (Autodesk.Revit.DB.Architecture.Stairs)RvtElement; }
        }
        #endregion
    }
    #endregion
}
