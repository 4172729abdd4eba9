using BriraLin.RAC.Core.Services.Database.ZiDingYiFrom;
using BriraLin.RAC.Core.IO.FileSystem.Manifest;
using BriraLin.RAC.Geometry.Geometry.PointComponents.Points.SupportLine;
using BriraLin.RAC.Geometry.Geometry.PointComponents.Points.SupportPoint;
using BriraLin.RAC.Geometry.Geometry.PointComponents.Points.SupportSurface;
using BriraLin.RAC.Geometry.Geometry.PointComponents.PipeSystem.RatingParameter;
using BriraLin.RAC.Core.IO.RevitReader.Instances.RPointComponentInstances;
using Microsoft.Practices.Unity;
using BriraLin.RAC.Core.Services.Database.CompleteBuidingConstructComponent;
using BriraLin.RAC.Core.Services.Database.ResourceFile;
using BriraLin.RAC.Geometry.Geometry.Bezieres;
using BriraLin.RAC.Core.Services.Database.ComponentLibrary;
using BriraLin.RAC.Core.InterfaceTranslater;

namespace BriraLin.RAC.Geometry.Geometry.ZiDingYiGeometries
{
    /// <summary>
    /// Custom surface component type. It adds no members, so all its behaviour comes from
    /// FaceComponentGeometry, and IZiDingYiMianGeometry is met only by what that base class
    /// provides.
    /// </summary>
    public class ZiDingYiMianGeometry : FaceComponentGeometry ,IZiDingYiMianGeometry
    {
    }
}
