/*
 * Exposes Revit's creation document through this library's wrapper interfaces. Each method unwraps
 * its wrapper arguments to the Revit objects they hold, calls the matching creation method on
 * RvtDocument, and returns the new Revit element inside a wrapper class. The only state is the
 * Revit document given to the constructor and kept by ItemFactoryBase. Arguments are unwrapped
 * with `as` casts to this library's concrete classes, so callers must pass those classes; any
 * other implementation gives null and the member access that follows throws
 * NullReferenceException.
 */
using System;
using RvtStruct = Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Creation;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;
using BriraLin.RvtWrapper.DB;
using Autodesk.Revit.DB.Architecture;
using BriraLin.RvtWrapper.DB.Architecture;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB.Structure;

namespace BriraLin.RvtWrapper.Creation
{
    [Mappings.WrapperMapping(typeof(global::Autodesk.Revit.Creation.Document), typeof(ICreationDocument), typeof(CreationDocument))]
    internal class CreationDocument : ItemFactoryBase, ICreationDocument
    {
        /// <summary>
        /// Recovers the Revit creation document by casting the object stored by the base factory;
        /// every creation method below goes through it.
        /// </summary>
        internal global::Autodesk.Revit.Creation.Document RvtDocument
        {
            get
            {
                return RvtItemFactoryBase as global::Autodesk.Revit.Creation.Document;
            }
        }

        internal CreationDocument(global::Autodesk.Revit.Creation.Document document) : base(document){}

        /// <summary>
        /// The connectors go through Convert.getRevitObject and then an `as` cast to Revit's
        /// Connector. The result is wrapped by Utils.Wrap, unlike the other methods here, which
        /// construct their wrapper class directly.
        /// </summary>
        public IFamilyInstance NewElbowFitting(IConnector connector1, IConnector connector2)
        {
            return Utils.Wrap<IFamilyInstance>(RvtDocument.NewElbowFitting(
                Convert.getRevitObject(connector1) as global::Autodesk.Revit.DB.Connector,
                Convert.getRevitObject(connector2) as global::Autodesk.Revit.DB.Connector));
        }

        /// <summary>
        /// Curve-based placement. StructuralType is converted by a numeric enum cast, so the
        /// wrapper enum's member values must match Revit's member values; a mismatch silently
        /// selects another Revit member.
        /// </summary>
        public IFamilyInstance NewFamilyInstance(ICurve curve, IFamilySymbol symbol, ILevel level, StructuralType structuralType)
        {
            return new BriraLin.RvtWrapper.DB.FamilyInstance(
                RvtDocument.NewFamilyInstance(
                    (curve as BriraLin.RvtWrapper.DB.Curve).RvtCurve,
                    (symbol as BriraLin.RvtWrapper.DB.FamilySymbol).RvtFamilySymbol,
                    (level as BriraLin.RvtWrapper.DB.Level).RvtLevel,
                    (Autodesk.Revit.DB.Structure.StructuralType)structuralType
                )
                );
        }

        public IFamilyInstance NewFamilyInstance(XYZ location, IFamilySymbol symbol, ILevel level, StructuralType structuralType)
        {
            return new BriraLin.RvtWrapper.DB.FamilyInstance(
                RvtDocument.NewFamilyInstance(
                    XYZExtern.ToRevitXYZ(location),
                    (symbol as BriraLin.RvtWrapper.DB.FamilySymbol).RvtFamilySymbol,
                    (level as BriraLin.RvtWrapper.DB.Level).RvtLevel,
                    (Autodesk.Revit.DB.Structure.StructuralType)structuralType
                )
                );
        }

        /// <summary>
        /// Hosted overload: the host is unwrapped through Element.RvtElement, so any wrapper
        /// derived from Element can serve as the host.
        /// </summary>
        public IFamilyInstance NewFamilyInstance(XYZ location, IFamilySymbol symbol, IElement host, ILevel level, StructuralType structuralType)
        {
            return new BriraLin.RvtWrapper.DB.FamilyInstance(
                RvtDocument.NewFamilyInstance(
                    XYZExtern.ToRevitXYZ(location),
                    (symbol as BriraLin.RvtWrapper.DB.FamilySymbol).RvtFamilySymbol,
                    (host as BriraLin.RvtWrapper.DB.Element).RvtElement,
                    (level as BriraLin.RvtWrapper.DB.Level).RvtLevel,
                    (Autodesk.Revit.DB.Structure.StructuralType)structuralType
                )
                );
        }
        /// <summary>
        /// Same as the point overload above, but passes no level to Revit.
        /// </summary>
        public IFamilyInstance NewFamilyInstance(XYZ location, IFamilySymbol symbol, StructuralType structuralType)
        {
            return new BriraLin.RvtWrapper.DB.FamilyInstance(
                RvtDocument.NewFamilyInstance(
                    XYZExtern.ToRevitXYZ(location),
                    (symbol as BriraLin.RvtWrapper.DB.FamilySymbol).RvtFamilySymbol,
                    (Autodesk.Revit.DB.Structure.StructuralType)structuralType)
                );
        }

        #region OpeningTool
        /// <summary>
        /// The host and profile are unwrapped, and bPerpendicularFace is passed to Revit unchanged.
        /// </summary>
        public IOpening NewOpening(IElement hostElement, ICurveArray profile, Boolean bPerpendicularFace)
        {
            return new BriraLin.RvtWrapper.DB.Opening(this.RvtDocument.NewOpening(
                (hostElement as BriraLin.RvtWrapper.DB.Element).RvtElement,
                (profile as CurveArray).RvtCurveArray,
                bPerpendicularFace
                ));

        }

        /// <summary>
        /// Both corner points go through XYZExtern.ToRevitXYZ before Revit cuts the wall opening
        /// between them.
        /// </summary>
        public IOpening NewOpening(IWall wall, XYZ pntStart, XYZ pntEnd)
        {
            return new BriraLin.RvtWrapper.DB.Opening(this.RvtDocument.NewOpening(
                (wall as BriraLin.RvtWrapper.DB.Wall).RvtWall,
                XYZExtern.ToRevitXYZ(pntStart),
                XYZExtern.ToRevitXYZ(pntEnd)
                ));

        }
        #endregion

        #region RoofTool
        /// <summary>
        /// Revit fills its own ModelCurveArray through the out argument. That array is wrapped into
        /// footPrintToModelCurvesMapping before the roof itself is wrapped and returned.
        /// </summary>
        public IFootPrintRoof NewFootPrintRoof(ICurveArray footPrint, ILevel level, IRoofType roofType, out IModelCurveArray footPrintToModelCurvesMapping)
        {
            // An out argument must be assigned by the method it is passed to, so the Revit call
            // replaces this instance before it is wrapped.
            global::Autodesk.Revit.DB.ModelCurveArray buffArr = new global::Autodesk.Revit.DB.ModelCurveArray();

            global::Autodesk.Revit.DB.FootPrintRoof buff = this.RvtDocument.NewFootPrintRoof(
                (footPrint as BriraLin.RvtWrapper.DB.CurveArray).RvtCurveArray,
                (level as BriraLin.RvtWrapper.DB.Level).RvtLevel,
                (roofType as BriraLin.RvtWrapper.DB.RoofType).RevitRoofType,
                out buffArr);

            footPrintToModelCurvesMapping = new BriraLin.RvtWrapper.DB.ModelCurveArray(buffArr);

            return new BriraLin.RvtWrapper.DB.FootPrintRoof(buff);
        }

        #endregion

        #region FloorCreator
        /// <summary>
        /// Profile, floor type and level are unwrapped through this library's DB classes, and
        /// structural is passed unchanged.
        /// </summary>
        public IFloor NewFloor(ICurveArray profile, IFloorType floorType, ILevel level, Boolean structural)
        {
            return new BriraLin.RvtWrapper.DB.Floor(
                this.RvtDocument.NewFloor(
                (profile as CurveArray).RvtCurveArray,
                (floorType as FloorType).RvtFloorType,
                (level as Level).RvtLevel,
                structural));
        }
        /// <summary>
        /// slopedArrow and slope go to Revit unchanged. The result is wrapped as a Floor, the same
        /// wrapper NewFloor uses.
        /// </summary>
        public IFloor NewSlab(ICurveArray profile, ILevel level, ILine slopedArrow, Double slope, Boolean isStructural)
        {
            return new BriraLin.RvtWrapper.DB.Floor(this.RvtDocument.NewSlab(
                (profile as CurveArray).RvtCurveArray,
                (level as Level).RvtLevel,
                (slopedArrow as Line).RvtLine,
                slope,
                isStructural
                ));
        }

        #endregion

        #region Room/Space Tags

        public IRoom NewRoom(ILevel level, IUV point)
        {
            return new global::BriraLin.RvtWrapper.DB.Architecture.Room(this.RvtDocument.NewRoom(
                (level as Level).RvtLevel,
                (point as DB.UV).RvtUV
                ));
        }

        /// <summary>
        /// A null room is passed through to Revit as null. The circuit is unwrapped without a null
        /// check.
        /// </summary>
        public IRoom NewRoom(IRoom room, IPlanCircuit circuit)
        {
            return new global::BriraLin.RvtWrapper.DB.Architecture.Room(this.RvtDocument.NewRoom(
                (room == null) ? null : (room as BriraLin.RvtWrapper.DB.Architecture.Room).RvtRoom,
                (circuit as BriraLin.RvtWrapper.DB.PlanCircuit).RvtPlanCircuit
                ));
        }

        public IRoomTag NewRoomTag(ILinkElementId roomId, IUV point, IElementId viewId)
        {
            global::Autodesk.Revit.DB.Architecture.RoomTag buff = this.RvtDocument.NewRoomTag(
                (roomId as LinkElementId).RvtLinkElementId,
                (point as DB.UV).RvtUV,
                (viewId as ElementId).RvtElementId
                );
            // When Revit returns no tag, the method returns null instead of a RoomTag wrapper
            // around null.
            if(buff != null)
            {
                return new BriraLin.RvtWrapper.DB.Architecture.RoomTag(buff);
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region Area

        /// <summary>
        /// The view must be this library's ViewPlan wrapper and the point its UV wrapper.
        /// </summary>
        public IArea NewArea(IViewPlan areaView, IUV point)
        {
            return new BriraLin.RvtWrapper.DB.Area(this.RvtDocument.NewArea(
                (areaView as ViewPlan).RvtViewPlan,
                (point as DB.UV).RvtUV
                ));
        }

        #endregion
    }
}
