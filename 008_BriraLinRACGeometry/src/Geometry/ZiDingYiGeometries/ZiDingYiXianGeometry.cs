using BriraLin.RAC.Core.Services.Database.ZiDingYiFrom;
using BriraLin.RAC.Core.IO.FileSystem.Manifest;
using BriraLin.RAC.Core.IO.RevitReader.Instances.RPointComponentInstances;
using BriraLin.RAC.Core.IO.RevitReader.Revit;
using BriraLin.RAC.Core.IO.RevitReader.Revit.RPointComponent;
using BriraLin.RAC.Core.IO.RevitReader.RSublimeEntities.RComponentPropertySetEntities;
using BriraLin.RAC.Core.Calculate.Geometry.LineComponents;
using BriraLin.RAC.Core.Services;
using BriraLin.RAC.Core.Services.Database;
using BriraLin.RAC.Core.Services.Database.ComponentLibrary;
using BriraLin.RAC.Core.Services.Database.CompleteBuidingConstructComponent;
using BriraLin.RAC.Core.Services.Database.ResourceFile;
using BriraLin.RAC.Core.IO.FileSystem;

using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.Application;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.RevitAPI;

using BriraLin.RAC.Geometry.Core.ZiDingYiGeometries;
using BriraLin.RAC.Geometry.Geometry;
using BriraLin.RAC.Geometry.Geometry.PointComponents.Points.SupportLine;
using BriraLin.RAC.Geometry.Geometry.PointComponents.Points.SupportPoint;
using BriraLin.RAC.Geometry.Geometry.PointComponents.Points.SupportSurface;
using BriraLin.RAC.Geometry.Geometry.PointComponents.PipeSystem.RatingParameter;
using Microsoft.Practices.Unity;
using BriraLin.RAC.Core.InterfaceTranslater;

namespace BriraLin.RAC.Geometry.Geometry.ZiDingYiGeometries
{
    /// <summary>
    /// Custom line component type. It adds no members of its own, so every member required by
    /// IZiDingYiXianGeometry must already be implemented by LineComponentGeometry. Changing that
    /// base class changes this type as well.
    /// </summary>
    public class ZiDingYiXianGeometry : LineComponentGeometry ,IZiDingYiXianGeometry
    {
    }
}
