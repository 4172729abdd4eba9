using System.Linq;

namespace BriraLin.RvtWrapper.Core.Creation
{
    /// <summary>
    /// Shared creation contract: both ICreationDocument and IFamilyItemFactory extend it, so a
    /// member added here must be implemented by every factory of either kind. Parameters are
    /// positional (p0, p1, ...), so the declared types alone tell overloads apart; two members with
    /// the same parameter types in the same order would collide.
    /// </summary>
    public interface IItemFactoryBase
    {
        /// <summary>
        /// Creates a new DetailCurve and adds it to the document.
        /// </summary>
        /// <param name="p0">The view.</param>
        /// <param name="p1">The curve.</param>
        BriraLin.RvtWrapper.Core.DB.IDetailCurve NewDetailCurve(BriraLin.RvtWrapper.Core.DB.IView p0, BriraLin.RvtWrapper.Core.DB.ICurve p1);

        /// <summary>
        /// Create a new denormalized curve in the model and connect it
        /// to the association array.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IModelCurve NewModelCurve(BriraLin.RvtWrapper.Core.DB.ICurve p0, BriraLin.RvtWrapper.Core.DB.ISketchPlane p1);

        /// <summary>
        /// Creates a new TextNote and adds it to the document.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.ITextNote NewTextNote(BriraLin.RvtWrapper.Core.DB.IView p0, BriraLin.RvtWrapper.Core.DB.XYZ p1, BriraLin.RvtWrapper.Core.DB.XYZ p2, BriraLin.RvtWrapper.Core.DB.XYZ p3, double p4, BriraLin.RvtWrapper.Core.DB.TextAlignFlags p5, string p6, BriraLin.RvtWrapper.Core.DB.ITextNoteType p7);

        /// <summary>
        /// Given a face, creates a new family instance with 1 reference and 2 orienting points.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IFamilyInstance NewFamilyInstance(BriraLin.RvtWrapper.Core.DB.IFace p0, BriraLin.RvtWrapper.Core.DB.XYZ p1, BriraLin.RvtWrapper.Core.DB.XYZ p2, BriraLin.RvtWrapper.Core.DB.IFamilySymbol p3);

        /// <summary>
        /// Creates a new instance of a one-reference, and 2 orienting points family instance.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IFamilyInstance NewFamilyInstance(BriraLin.RvtWrapper.Core.DB.IReference p0, BriraLin.RvtWrapper.Core.DB.XYZ p1, BriraLin.RvtWrapper.Core.DB.XYZ p2, BriraLin.RvtWrapper.Core.DB.IFamilySymbol p3);

        /// <summary>
        /// Creates a new family instance on a line, with a family symbol, in a view.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IFamilyInstance NewFamilyInstance(BriraLin.RvtWrapper.Core.DB.ILine p0, BriraLin.RvtWrapper.Core.DB.IFamilySymbol p1, BriraLin.RvtWrapper.Core.DB.IView p2);

        /// <summary>
        /// Creates a new FamilyInstance of a point based family symbol and places it in the model.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IFamilyInstance NewFamilyInstance(BriraLin.RvtWrapper.Core.DB.XYZ p0, BriraLin.RvtWrapper.Core.DB.IFamilySymbol p1, BriraLin.RvtWrapper.Core.DB.IView p2);
    }
    /// <summary>
    /// Project-level creation surface on top of the shared members. Several NewFamilyInstance
    /// overloads differ only by parameter types and count, for example XYZ with IFamilySymbol and
    /// StructuralType versus XYZ with IFamilySymbol, ILevel and StructuralType. Callers passing
    /// null for a level or host element may therefore need a cast to select the intended overload.
    /// </summary>
    public interface ICreationDocument : IItemFactoryBase
    {
        /// <summary>
        /// Creates a new FamilyInstance with a standard family element.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IFamilyInstance NewFamilyInstance(BriraLin.RvtWrapper.Core.DB.ICurve p0, BriraLin.RvtWrapper.Core.DB.IFamilySymbol p1, BriraLin.RvtWrapper.Core.DB.ILevel p2, BriraLin.RvtWrapper.Core.DB.Structure.StructuralType p3);

        /// <summary>
        /// Creates a new FamilyInstance with a standard family element.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IFamilyInstance NewFamilyInstance(BriraLin.RvtWrapper.Core.DB.XYZ p0, BriraLin.RvtWrapper.Core.DB.IFamilySymbol p1, BriraLin.RvtWrapper.Core.DB.ILevel p2, BriraLin.RvtWrapper.Core.DB.Structure.StructuralType p3);

        /// <summary>
        /// Creates a new FamilyInstance with a standard family element.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IFamilyInstance NewFamilyInstance(BriraLin.RvtWrapper.Core.DB.XYZ p0, BriraLin.RvtWrapper.Core.DB.IFamilySymbol p1, BriraLin.RvtWrapper.Core.DB.IElement p2, BriraLin.RvtWrapper.Core.DB.ILevel p3, BriraLin.RvtWrapper.Core.DB.Structure.StructuralType p4);

        /// <summary>
        /// Creates a new FamilyInstance with a standard family element.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IFamilyInstance NewFamilyInstance(BriraLin.RvtWrapper.Core.DB.XYZ p0, BriraLin.RvtWrapper.Core.DB.IFamilySymbol p1, BriraLin.RvtWrapper.Core.DB.Structure.StructuralType p2);

        /// <summary>
        /// Creates a new opening defined by a closed curve. 
        /// The profile defines the opening from inside the face.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IOpening NewOpening(BriraLin.RvtWrapper.Core.DB.IElement p0, BriraLin.RvtWrapper.Core.DB.ICurveArray p1, bool p2);

        /// <summary>
        /// Creates a new opening for a wall
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IOpening NewOpening(BriraLin.RvtWrapper.Core.DB.IWall p0, BriraLin.RvtWrapper.Core.DB.XYZ p1, BriraLin.RvtWrapper.Core.DB.XYZ p2);

        /// <summary>
        /// Creates a new roof by specifying a footprint.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IFootPrintRoof NewFootPrintRoof(BriraLin.RvtWrapper.Core.DB.ICurveArray p0, BriraLin.RvtWrapper.Core.DB.ILevel p1, BriraLin.RvtWrapper.Core.DB.IRoofType p2, out BriraLin.RvtWrapper.Core.DB.IModelCurveArray p3);

        /// <summary>
        /// Creates a new floor by specifying the floor type and a profile.
        /// </summary>
        /// <returns>A Floor</returns>
        BriraLin.RvtWrapper.Core.DB.IFloor NewFloor(BriraLin.RvtWrapper.Core.DB.ICurveArray p0, BriraLin.RvtWrapper.Core.DB.IFloorType p1, BriraLin.RvtWrapper.Core.DB.ILevel p2, bool p3);

        /// <summary>
        /// Creates a new slab.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IFloor NewSlab(BriraLin.RvtWrapper.Core.DB.ICurveArray p0, BriraLin.RvtWrapper.Core.DB.ILevel p1, BriraLin.RvtWrapper.Core.DB.ILine p2, double p3, bool p4);

        /// <summary>
        /// Creates a new Room. UV is the insertion point.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.Architecture.IRoom NewRoom(BriraLin.RvtWrapper.Core.DB.ILevel p0, BriraLin.RvtWrapper.Core.DB.IUV p1);

        /// <summary>
        /// Creates a new Room from a PlanCircuit object.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.Architecture.IRoom NewRoom(BriraLin.RvtWrapper.Core.DB.Architecture.IRoom p0, BriraLin.RvtWrapper.Core.DB.IPlanCircuit p1);

        /// <summary>
        /// Creates a new RoomTag.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.Architecture.IRoomTag NewRoomTag(BriraLin.RvtWrapper.Core.DB.ILinkElementId p0, BriraLin.RvtWrapper.Core.DB.IUV p1, BriraLin.RvtWrapper.Core.DB.IElementId p2);

        /// <summary>
        /// Creates a new Elbow Family instance.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IFamilyInstance NewElbowFitting(BriraLin.RvtWrapper.Core.DB.IConnector p0, BriraLin.RvtWrapper.Core.DB.IConnector p1);
    }
    /// <summary>
    /// Family-side factory that adds only NewFormByCap. It does not inherit ICreationDocument, so
    /// code holding an IFamilyItemFactory cannot reach floors, rooms, openings or the other
    /// project-level members.
    /// </summary>
    public interface IFamilyItemFactory : IItemFactoryBase
    {
        /// <summary>
        /// Creates a new Form cap from a planar face of an extrusion
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IForm NewFormByCap(bool p0, BriraLin.RvtWrapper.Core.DB.IReferenceArray p1);
    }
}
