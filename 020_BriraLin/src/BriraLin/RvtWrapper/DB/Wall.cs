/*
 * Wraps a Revit wall, reading and writing its structural usage, type, width, orientation and top
 * level through the Revit element held by the base class. Values are converted each way as they
 * cross between the two APIs: enums are cast by numeric value, points go through ToXYZ, and types
 * and ids are wrapped or unwrapped. The mapping attribute pairs the Revit wall class with IWall
 * and this class.
 */
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Structure;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    [Mappings.WrapperMapping(typeof(DB.Wall), typeof(IWall), typeof(Wall))]
    public class Wall : HostObject, IWall
    {
        public Wall(Autodesk.Revit.DB.Wall wall)
            : base(wall)
        {
        }

        protected Wall()
        {
        }

        public DB.Wall RvtWall => (DB.Wall)RvtElement;
        public StructuralWallUsage StructuralUsage
        {
            get { return (StructuralWallUsage)RvtWall.StructuralUsage; }
            set { RvtWall.StructuralUsage = (DB.Structure.StructuralWallUsage)value; }
        }

        public IWallType WallType
        {
            get { return (IWallType)RvtWall.WallType.ToAPI(); }
            set
            {
                // Unwraps by casting to the concrete WallType, so any other IWallType
                // implementation throws InvalidCastException.
                RvtWall.WallType = ((WallType)value).RvtWallType;
            }
        }

        public double Width => RvtWall.Width;

        public XYZ Orientation => RvtWall.Orientation.ToXYZ();

        public ICurtainGrid CurtainGrid => RvtWall.CurtainGrid.ToAPIObject();

        public IEnumerable<IElementId> GetStackedWallMemberIds()
        {
            // Select is deferred, so each id is wrapped only when the result is enumerated, and
            // again on every enumeration.
            return RvtWall.GetStackedWallMemberIds().Select(id => ElementId.CreateAPIObject<ElementId>(id));
        }

        public void Flip()
        {
            RvtWall.Flip();
        }

        /// <summary>
        /// The level the wall's top stands at: its top constraint where it has one, else the level
        /// nearest its top above its base (null when there is none). Setting it constrains the
        /// wall's top to the level.
        /// </summary>
        public DB.Level WallInstanceParameterGeometryConstrain
        {
            get
            {
                DB.Parameter top = RvtWall.get_Parameter(DB.BuiltInParameter.WALL_HEIGHT_TYPE);
                // The 'as' cast gives null when the parameter holds an element that is not a
                // Level, so the fallback search below runs.
                var constrained = top == null ? null : RvtWall.Document.GetElement(top.AsElementId()) as DB.Level;
                if (constrained != null)
                {
                    return constrained;
                }
                DB.BoundingBoxXYZ box = RvtWall.get_BoundingBox(null);
                if (box == null)
                {
                    return null;
                }
                // Keeps levels more than 1e-6 above the box bottom, then picks the one whose
                // elevation is closest to the box top, whether above or below it. Example: a box
                // from 0 to 3.2 with levels at 0, 3 and 4 drops 0, scores 3 at 0.2 and 4 at 0.8,
                // and so returns the level at 3.
                return new DB.FilteredElementCollector(RvtWall.Document).OfClass(typeof(DB.Level)).Cast<DB.Level>()
                    .Where(l => l.Elevation > box.Min.Z + 1e-6)
                    .OrderBy(l => System.Math.Abs(l.Elevation - box.Max.Z)).FirstOrDefault();
            }
            set
            {
                // A null value, or a wall without this parameter, ends in a
                // NullReferenceException. The call changes the document, so Revit needs an open
                // transaction.
                RvtWall.get_Parameter(DB.BuiltInParameter.WALL_HEIGHT_TYPE).Set(value.Id);
            }
        }
    }
}
