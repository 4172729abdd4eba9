/*
 * Declares a reference with its element id, linked element id, reference type, global point and UV
 * point. It can also be turned into a string form for a given document or into a reference inside
 * a link.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
    public interface IReference : IAPIObject, IDisposable
    {
        string ConvertToStableRepresentation(IDocument document);
        IReference CreateReferenceInLink();
        IElementId ElementId { get; }
        ElementReferenceType ElementReferenceType { get; }
        XYZ GlobalPoint { get; }
        IElementId LinkedElementId { get; }
        IUV UVPoint { get; }
    }
}
