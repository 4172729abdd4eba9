using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsLandingGeometries
{
    /// <summary>
    /// The kinds of a landing's faces the merge of landings keeps apart, and the export setting that asks
    /// for the landing's own faces (IFC4 stair landings).
    /// </summary>
    internal static class BriraLinGeometryHelp
    {
        internal const string StairsLandingSideFaces = "StairsLandingSideFaces";
        internal const string StairsLandingBottomFaces = "StairsLandingBottomFaces";
        internal const string StairsLandingTopFaces = "StairsLandingTopFaces";
        internal const string StairsLandingStairsLandingFaces = "StairsLandingStairsLandingFaces";
        internal const string StairsLandingStairsBanWithStringerFaces = "StairsLandingStairsBanWithStringerFaces";
        internal const string StairsLandingStairsBanWithStringerOpeningFaces = "StairsLandingStairsBanWithStringerOpeningFaces";

        /// <summary>
        /// The macro naming what the model is exported as, and its value for IFC4 stair landings.
        /// </summary>
        internal const string IFCExportAs = "IFCExportAs";
        internal const string IFC4StairsLanding = "IFC4STAIRSLANDING";

        /// <summary>
        /// Whether the face is of the kind: sides upright, bottoms turned down, tops turned up; every face is
        /// a landing face.
        /// </summary>
        internal static bool IsOfKind(IFace face, string kind)
        {
            switch (kind)
            {
                case StairsLandingSideFaces:
                    return face.FaceDirectionType == FaceDirectionType.ElevationDirection;
                case StairsLandingBottomFaces:
                    return face.FaceDirectionType == FaceDirectionType.Down;
                case StairsLandingTopFaces:
                    return face.FaceDirectionType == FaceDirectionType.Up;
                default:
                    return true;
            }
        }

        /// <summary>
        /// The edges of the landing's own faces (those kept for the landing).
        /// </summary>
        internal static IEdgeArray MergeStairsLandingStairsLandingFaces(StairsLandingGeometry landing)
        {
            IList<IFace> faces;
            landing.StairsLandingStairsLandingFaces.TryGetValue(StairsLandingStairsLandingFaces, out faces);
            return EdgesOf(faces);
        }

        /// <summary>
        /// The edges of the landing's bottom faces.
        /// </summary>
        internal static IEdgeArray MergeStairsLandingBottomFaces(StairsLandingGeometry landing)
        {
            return EdgesOf(landing.LandingBottomFaces);
        }

        private static IEdgeArray EdgesOf(IEnumerable<IFace> faces)
        {
            return SolidGeometryUtils.BuildEdgeArray((faces ?? Enumerable.Empty<IFace>()).SelectMany(f => f.EdgeLoops).SelectMany(l => l).ToArray());
        }
    }

    /// <summary>
    /// The add-in's macros: named settings of the process (such as what the model is exported as); an unset
    /// macro is empty.
    /// </summary>
    internal static class Macros
    {
        internal static string GetMacrosValue(string name)
        {
            return System.Environment.GetEnvironmentVariable(name) ?? string.Empty;
        }
    }
}
