/*
 * Exposes a Revit flexible pipe through the wrapper interfaces. Properties read or write the
 * underlying Revit element, converting points and tangents with ToWrapper and ToRevit. The static
 * members unwrap the document and ids, call the matching Revit static method, and wrap what it
 * returns.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Plumbing;

namespace BriraLin.RvtWrapper.DB.Plumbing
{
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Plumbing.FlexPipe), typeof(IFlexPipe), typeof(FlexPipe))]
    public class FlexPipe : MEPCurve, IFlexPipe
    {
        /// <summary>
        /// Re-casts the base element on each access; the as cast yields null when that element is
        /// not a Revit FlexPipe, so every member below would then throw.
        /// </summary>
        private Autodesk.Revit.DB.Plumbing.FlexPipe ARvtFlexPipe { get { return base.ARvtElement as Autodesk.Revit.DB.Plumbing.FlexPipe; } }

        public XYZ EndTangent
        {
            get { return ARvtFlexPipe.EndTangent.ToWrapper(); }
            set { ARvtFlexPipe.EndTangent = value.ToRevit(); }
        }
       
        public IFlexPipeType FlexPipeType
        {
            get { return ARvtFlexPipe.FlexPipeType.ToWrapper() as IFlexPipeType; }
            // The value must be an ElementType wrapper whose Revit type is a FlexPipeType;
            // otherwise a cast yields null and this either throws or passes null to Revit.
            set { ARvtFlexPipe.FlexPipeType = (value as ElementType).ARvtElementType as Autodesk.Revit.DB.Plumbing.FlexPipeType; }
        }
       
        /// <summary>
        /// The getter builds a fresh converted list on each call, so editing that list leaves the
        /// pipe unchanged; assign a whole list through the setter instead.
        /// </summary>
        public IList<XYZ> Points
        {
            get { return ARvtFlexPipe.Points.Select(p => p.ToWrapper()).ToList(); }
            set { ARvtFlexPipe.Points = value.Select(p => p.ToRevit()).ToList(); }
        }
      
        public XYZ StartTangent
        {
            get { return ARvtFlexPipe.StartTangent.ToWrapper(); }
            set { ARvtFlexPipe.StartTangent = value.ToRevit(); }
        }
         
        /// <summary>
        /// The document and every id must be the concrete Document and ElementId wrappers, because
        /// each is cast with as and then dereferenced; the points become a Revit list before the
        /// call.
        /// </summary>
        public static IFlexPipe Create(IDocument document, BriraLin.RvtWrapper.Core.DB.IElementId typeId, BriraLin.RvtWrapper.Core.DB.IElementId startPointConnectorElementId, BriraLin.RvtWrapper.Core.DB.IElementId endPointConnectorElementId,
            IList<XYZ> points)
        {
            return Autodesk.Revit.DB.Plumbing.FlexPipe.Create((document as Document).ARvtDocument, (typeId as ElementId).ARvtElementId, (startPointConnectorElementId as ElementId).ARvtElementId, (endPointConnectorElementId as ElementId).ARvtElementId, points.Select(p => p.ToRevit()).ToList()).ToWrapper() as IFlexPipe;
        }
 
        /// <summary>
        /// Same unwrapping as the overload above, plus the start and end tangents converted to
        /// Revit vectors.
        /// </summary>
        public static IFlexPipe Create(IDocument document, BriraLin.RvtWrapper.Core.DB.IElementId typeId, BriraLin.RvtWrapper.Core.DB.IElementId startPointConnectorElementId, BriraLin.RvtWrapper.Core.DB.IElementId endPointConnectorElementId,
            XYZ startTan, XYZ endTan, IList<XYZ> points)
        {
            return Autodesk.Revit.DB.Plumbing.FlexPipe.Create((document as Document).ARvtDocument, (typeId as ElementId).ARvtElementId, (startPointConnectorElementId as ElementId).ARvtElementId, (endPointConnectorElementId as ElementId).ARvtElementId,
                startTan.ToRevit(), endTan.ToRevit(), points.Select(p => p.ToRevit()).ToList()).ToWrapper() as IFlexPipe;
        }
       
        public static bool IsFlexPipeTypeId(IDocument document, BriraLin.RvtWrapper.Core.DB.IElementId id)
        {
            return Autodesk.Revit.DB.Plumbing.FlexPipe.IsFlexPipeTypeId((document as Document).ARvtDocument, (id as ElementId).ARvtElementId);
        }
      
        public static bool IsLevelId(IDocument document, BriraLin.RvtWrapper.Core.DB.IElementId id)
        {
            return Autodesk.Revit.DB.Plumbing.FlexPipe.IsLevelId((document as Document).ARvtDocument, (id as ElementId).ARvtElementId);
        }
     
        public static bool IsPipingSystemTypeId(IDocument document, BriraLin.RvtWrapper.Core.DB.IElementId id)
        {
            return Autodesk.Revit.DB.Plumbing.FlexPipe.IsPipingSystemTypeId((document as Document).ARvtDocument, (id as ElementId).ARvtElementId);
        }
    }
}
