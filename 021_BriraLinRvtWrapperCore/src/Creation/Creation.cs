using System.Linq;

namespace BriraLin.RvtWrapper.Core.Creation
{
    /// <summary>
    /// Shared creation contract: both ICreationDocument and IFamilyItemFactory extend it, so a
    /// member added here must be implemented by every factory of either kind. Parameters are
    /// positional, so the declared types alone tell overloads apart; two members with
    /// the same parameter types in the same order would collide.
    /// </summary>
    public interface IItemFactoryBase
    {
        /// <summary>
        /// Creates a new DetailCurve and adds it to the document.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="geometryCurve">The curve.</param>
        BriraLin.RvtWrapper.Core.DB.IDetailCurve NewDetailCurve(BriraLin.RvtWrapper.Core.DB.IView view, BriraLin.RvtWrapper.Core.DB.ICurve geometryCurve);

        /// <summary>
        /// Create a new denormalized curve in the model and connect it
        /// to the association array.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IModelCurve NewModelCurve(BriraLin.RvtWrapper.Core.DB.ICurve geometryCurve, BriraLin.RvtWrapper.Core.DB.ISketchPlane sketchPlane);

        /// <summary>
        /// Creates a new TextNote and adds it to the document.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.ITextNote NewTextNote(BriraLin.RvtWrapper.Core.DB.IView pView, BriraLin.RvtWrapper.Core.DB.XYZ origin, BriraLin.RvtWrapper.Core.DB.XYZ baseVec, BriraLin.RvtWrapper.Core.DB.XYZ upVec, double lineWidth, BriraLin.RvtWrapper.Core.DB.TextAlignFlags textAlign, string strText, BriraLin.RvtWrapper.Core.DB.ITextNoteType textNoteType);

        /// <summary>
        /// Given a face, creates a new family instance with 1 reference and 2 orienting points.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IFamilyInstance NewFamilyInstance(BriraLin.RvtWrapper.Core.DB.IFace face, BriraLin.RvtWrapper.Core.DB.XYZ location, BriraLin.RvtWrapper.Core.DB.XYZ referenceDirection, BriraLin.RvtWrapper.Core.DB.IFamilySymbol symbol);

        /// <summary>
        /// Creates a new instance of a one-reference, and 2 orienting points family instance.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IFamilyInstance NewFamilyInstance(BriraLin.RvtWrapper.Core.DB.IReference reference, BriraLin.RvtWrapper.Core.DB.XYZ location, BriraLin.RvtWrapper.Core.DB.XYZ referenceDirection, BriraLin.RvtWrapper.Core.DB.IFamilySymbol symbol);

        /// <summary>
        /// Creates a new family instance on a line, with a family symbol, in a view.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IFamilyInstance NewFamilyInstance(BriraLin.RvtWrapper.Core.DB.ILine line, BriraLin.RvtWrapper.Core.DB.IFamilySymbol symbol, BriraLin.RvtWrapper.Core.DB.IView specView);

        /// <summary>
        /// Creates a new FamilyInstance of a point based family symbol and places it in the model.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IFamilyInstance NewFamilyInstance(BriraLin.RvtWrapper.Core.DB.XYZ origin, BriraLin.RvtWrapper.Core.DB.IFamilySymbol symbol, BriraLin.RvtWrapper.Core.DB.IView specView);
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
        BriraLin.RvtWrapper.Core.DB.IFamilyInstance NewFamilyInstance(BriraLin.RvtWrapper.Core.DB.ICurve curve, BriraLin.RvtWrapper.Core.DB.IFamilySymbol symbol, BriraLin.RvtWrapper.Core.DB.ILevel level, BriraLin.RvtWrapper.Core.DB.Structure.StructuralType structuralType);

        /// <summary>
        /// Creates a new FamilyInstance with a standard family element.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IFamilyInstance NewFamilyInstance(BriraLin.RvtWrapper.Core.DB.XYZ location, BriraLin.RvtWrapper.Core.DB.IFamilySymbol symbol, BriraLin.RvtWrapper.Core.DB.ILevel level, BriraLin.RvtWrapper.Core.DB.Structure.StructuralType structuralType);

        /// <summary>
        /// Creates a new FamilyInstance with a standard family element.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IFamilyInstance NewFamilyInstance(BriraLin.RvtWrapper.Core.DB.XYZ location, BriraLin.RvtWrapper.Core.DB.IFamilySymbol symbol, BriraLin.RvtWrapper.Core.DB.IElement host, BriraLin.RvtWrapper.Core.DB.ILevel level, BriraLin.RvtWrapper.Core.DB.Structure.StructuralType structuralType);

        /// <summary>
        /// Creates a new FamilyInstance with a standard family element.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IFamilyInstance NewFamilyInstance(BriraLin.RvtWrapper.Core.DB.XYZ location, BriraLin.RvtWrapper.Core.DB.IFamilySymbol symbol, BriraLin.RvtWrapper.Core.DB.Structure.StructuralType structuralType);

        /// <summary>
        /// Creates a new opening defined by a closed curve. 
        /// The profile defines the opening from inside the face.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IOpening NewOpening(BriraLin.RvtWrapper.Core.DB.IElement p0, BriraLin.RvtWrapper.Core.DB.ICurveArray p1, bool p2);

        /// <summary>
        /// Creates a new opening for a wall
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IOpening NewOpening(BriraLin.RvtWrapper.Core.DB.IWall wall, BriraLin.RvtWrapper.Core.DB.XYZ pntStart, BriraLin.RvtWrapper.Core.DB.XYZ pntEnd);

        /// <summary>
        /// Creates a new roof by specifying a footprint.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IFootPrintRoof NewFootPrintRoof(BriraLin.RvtWrapper.Core.DB.ICurveArray footPrint, BriraLin.RvtWrapper.Core.DB.ILevel level, BriraLin.RvtWrapper.Core.DB.IRoofType roofType, out BriraLin.RvtWrapper.Core.DB.IModelCurveArray footPrintToModelCurvesMapping);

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
        BriraLin.RvtWrapper.Core.DB.Architecture.IRoom NewRoom(BriraLin.RvtWrapper.Core.DB.ILevel level, BriraLin.RvtWrapper.Core.DB.IUV point);

        /// <summary>
        /// Creates a new Room from a PlanCircuit object.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.Architecture.IRoom NewRoom(BriraLin.RvtWrapper.Core.DB.Architecture.IRoom room, BriraLin.RvtWrapper.Core.DB.IPlanCircuit circuit);

        /// <summary>
        /// Creates a new RoomTag.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.Architecture.IRoomTag NewRoomTag(BriraLin.RvtWrapper.Core.DB.ILinkElementId roomId, BriraLin.RvtWrapper.Core.DB.IUV point, BriraLin.RvtWrapper.Core.DB.IElementId viewId);

        /// <summary>
        /// Creates a new Elbow Family instance.
        /// </summary>
        BriraLin.RvtWrapper.Core.DB.IFamilyInstance NewElbowFitting(BriraLin.RvtWrapper.Core.DB.IConnector connector1, BriraLin.RvtWrapper.Core.DB.IConnector connector2);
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
        BriraLin.RvtWrapper.Core.DB.IForm NewFormByCap(bool isSolid, BriraLin.RvtWrapper.Core.DB.IReferenceArray profile);
    }
}
