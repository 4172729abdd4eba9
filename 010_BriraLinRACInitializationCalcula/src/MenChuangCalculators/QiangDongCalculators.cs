/*
 * Computes the initial property values of a wall hole for a window or door, one small calculator
 * per property key, each exported for ComponentType.WindowOrDoorHole. The geometric calculators
 * fetch the hole geometry of options.CurrentInstance from GeometryManager, cast it to
 * IHoleBaseGeometry and work on its hole faces, side faces or solids. When that cast gives null or
 * no usable faces they return a zero or empty result. Several calculators also set
 * options.CurrentSolid as a side effect. The remaining calculators pass the instance to
 * BaseCalculator helpers and only label what those helpers return.
 */
using BriraLin.Framework.Utils;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.MenChuangGeometries;
using BriraLin.RvtWrapper.Core.DB;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{
    /// <summary>
    /// Container only: every calculator is a nested class marked NonShared, so the composition
    /// container builds a new instance for each import and no state is kept between calls.
    /// </summary>
    class QiangDongCalculators
    {
        //洞类型
        [PartCreationPolicy(CreationPolicy.NonShared)]
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.WindowOrDoorHole, "JMXZ")]
        public class QiangDongJmxzCalculator : BaseCalculator, IInitializationCalculator
        {
            /// <summary>
            /// The shape is judged from the first hole face alone, through the base GetFaceShape.
            /// </summary>
            public InterResult Calculate(CalculatorOptions options)
            {
                // Text is assigned only when a face exists, so without geometry the result keeps
                // whatever text the constructor gives.
                var result = new InterResult(Message.Shape);
                IHoleBaseGeometry geo = GeometryManager.GetGeometry(options.CurrentInstance) as IHoleBaseGeometry;
                if (geo != null)
                {
                    IList<IFace> faces = geo.GetHoleFaces();
                    if (faces != null && faces.Count != 0)
                    {
                        result.Text = GetFaceShape(faces[0]);
                    }
                }
                return result;
            }
        }

        //洞宽
        [PartCreationPolicy(CreationPolicy.NonShared)]
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.WindowOrDoorHole, "B")]
        public class QiangDongBCalculator : BaseCalculator, IInitializationCalculator
        {
            /// <summary>
            /// Width is measured on the first hole face by FaceUtils.GetWidth and stays 0 when the
            /// geometry or its faces are missing.
            /// </summary>
            public InterResult Calculate(CalculatorOptions options)
            {
                double result = 0;
                IHoleBaseGeometry geo = GeometryManager.GetGeometry(options.CurrentInstance) as IHoleBaseGeometry;
                if (geo != null)
                {
                    IList<IFace> faces = geo.GetHoleFaces();
                    if (faces != null && faces.Count != 0)
                    {
                        result = FaceUtils.GetWidth(faces[0]);
                    }
                }
                return new InterResult(Message.Width, result);
            }
        }

        //洞高
        [PartCreationPolicy(CreationPolicy.NonShared)]
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.WindowOrDoorHole, "H")]
        public class QiangDongHCalculator : BaseCalculator, IInitializationCalculator
        {
            /// <summary>
            /// Height comes from the first hole face by FaceUtils.GetHeight, reported under
            /// Message.TH, and stays 0 when there is no face.
            /// </summary>
            public InterResult Calculate(CalculatorOptions options)
            {
                double result = 0;
                IHoleBaseGeometry geo = GeometryManager.GetGeometry(options.CurrentInstance) as IHoleBaseGeometry;
                if (geo != null)
                {
                    IList<IFace> faces = geo.GetHoleFaces();
                    if (faces != null && faces.Count != 0)
                    {
                        result = FaceUtils.GetHeight(faces[0]);
                    }
                }
                return new InterResult(Message.TH, result);
            }
        }

        //洞弦
        [PartCreationPolicy(CreationPolicy.NonShared)]
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.WindowOrDoorHole, "R")]
        public class QiangDongRCalculator : BaseCalculator, IInitializationCalculator
        {
            /// <summary>
            /// Gives a nonzero value only for arched holes: any other shape of the first face
            /// leaves the result at 0.
            /// </summary>
            public InterResult Calculate(CalculatorOptions options)
            {
                double result = 0;
                IHoleBaseGeometry geo = GeometryManager.GetGeometry(options.CurrentInstance) as IHoleBaseGeometry;
                if (geo != null)
                {
                    var faces = geo.GetHoleFaces();
                    if (faces != null && faces.Count != 0)
                    {
                        var faceShape = FaceShapeHelper.GetFaceShape(faces[0]);
                        if (faceShape == ShapeType.Arc)
                        {
                            // The V range of the face bounding box is taken as the full arch
                            // extent, and half of it becomes the value; for example, if ToMm turns
                            // the range into 600, R is 300.
                            var bd = faces[0].GetBoundingBox();
                            result = FeetUtils.ToMm(bd.Max.V - bd.Min.V) / 2;//矢高
                        }
                    }
                }
                return new InterResult(Message.TripHeight, result);
            }
        }

        [PartCreationPolicy(CreationPolicy.NonShared)]
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.WindowOrDoorHole, "YXMS")]
        public class QiangDongYxmsCalculator : BaseCalculator, IInitializationCalculator
        {
            /// <summary>
            /// The YXMS text is derived from the first hole face by the base GetCcms; it stays an
            /// empty string when the geometry or faces are missing.
            /// </summary>
            public InterResult Calculate(CalculatorOptions options)
            {
                string result = string.Empty;
                IHoleBaseGeometry geo = GeometryManager.GetGeometry(options.CurrentInstance) as IHoleBaseGeometry;
                if (geo != null)
                {
                    IList<IFace> faces = geo.GetHoleFaces();
                    if (faces != null && faces.Count != 0)
                    {
                        result = GetCcms(faces[0]);
                    }
                }
                return new InterResult(Message.ProtuberantDirection, result);
            }
        }

        //洞周长
        [PartCreationPolicy(CreationPolicy.NonShared)]
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.WindowOrDoorHole, "U")]
        public class QiangDongUCalculator : BaseCalculator, IInitializationCalculator
        {
            /// <summary>
            /// Perimeter is taken over all hole faces, not just the first, and the total is halved.
            /// </summary>
            public InterResult Calculate(CalculatorOptions options)
            {
                double result = 0;
                IHoleBaseGeometry geo = GeometryManager.GetGeometry(options.CurrentInstance) as IHoleBaseGeometry;
                if (geo != null)
                {
                    IList<IFace> faces = geo.GetHoleFaces();
                    // Only null is checked here; an empty list sums to 0.
                    if (faces != null)
                    {
                        // For example, two faces each with a perimeter of 4000 sum to 8000 and
                        // give U = 4000.
                        result = faces.Sum(i => FaceUtils.GetFacePerimeter(i)) / 2;
                    }
                }
                return new InterResult(Message.TH, result);
            }
        }

        //洞面积
        [PartCreationPolicy(CreationPolicy.NonShared)]
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.WindowOrDoorHole, "Sm")]
        public class QiangDongSmCalculator : BaseCalculator, IInitializationCalculator
        {
            /// <summary>
            /// Area is the sum over all hole faces halved and then converted with ToMm2, so two
            /// faces of area 3 give ToMm2(3).
            /// </summary>
            public InterResult Calculate(CalculatorOptions options)
            {
                double result = 0;
                IHoleBaseGeometry geo = GeometryManager.GetGeometry(options.CurrentInstance) as IHoleBaseGeometry;
                if (geo != null)
                {
                    IList<IFace> faces = geo.GetHoleFaces();
                    if (faces != null)
                    {
                        // Before the area is computed, the union of all hole solids is stored in
                        // options.CurrentSolid for later use by the caller; this happens only when
                        // the face list is not null.
                        options.CurrentSolid = SolidOperationUtils.UnionSolids(geo.GetHoleSolids());
                        result = FeetUtils.ToMm2(faces.Sum(i => i.Area) / 2);
                    }
                }
                return new InterResult(Message.Sm, result);
            }
        }

        //洞侧面积
        [PartCreationPolicy(CreationPolicy.NonShared)]
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.WindowOrDoorHole, "SC")]
        public class QiangDongScCalculator : BaseCalculator, IInitializationCalculator
        {
            /// <summary>
            /// Side area is the plain sum of the side-face areas converted with ToMm2, without
            /// halving.
            /// </summary>
            public InterResult Calculate(CalculatorOptions options)
            {
                double result = 0;
                IHoleBaseGeometry geo = GeometryManager.GetGeometry(options.CurrentInstance) as IHoleBaseGeometry;
                if (geo != null)
                {
                    IList<IFace> sideFaces = geo.GetHoleSideFaces();
                    // With no side faces the result stays 0 and CurrentSolid is left unchanged.
                    if (sideFaces.Count != 0)
                    {
                        // CurrentSolid is built from the side faces themselves, not from the hole
                        // solids.
                        options.CurrentSolid = FaceUtils.FaceToSolid(sideFaces);
                        result = FeetUtils.ToMm2(sideFaces.Sum(face => face.Area));
                    }
                }
                return new InterResult(Message.Area3, result);
            }
        }

        //洞底面积
        [PartCreationPolicy(CreationPolicy.NonShared)]
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.WindowOrDoorHole, "DD")]
        public class QiangDongDdCalculator : BaseCalculator, IInitializationCalculator
        {
            /// <summary>
            /// The bottom of the hole is found among the side faces by the direction of each face's
            /// normal.
            /// </summary>
            public InterResult Calculate(CalculatorOptions options)
            {
                double result = 0;
                IHoleBaseGeometry geo = GeometryManager.GetGeometry(options.CurrentInstance) as IHoleBaseGeometry;
                if (geo != null)
                {
                    List<IFace> downFaces = new List<IFace>();
                    foreach (var face in geo.GetHoleSideFaces())
                    {
                        var bd = face.GetBoundingBox();
                        // The normal is sampled at the centre of the face's UV bounding box; for
                        // example, Min (0,0) and Max (2,4) give (1,2).
                        var uv = bd.Min.Add(bd.Max).Divide(2);
                        // A face is kept only when the Z of that single sampled normal is smaller
                        // than 0 by BMath.IsSmaller, so a curved face counts or not by its centre
                        // alone.
                        if (BMath.IsSmaller(face.ComputeNormal(uv).Z, 0))
                        {
                            downFaces.Add(face);
                        }
                    }
                    if (downFaces.Count != 0)
                    {
                        options.CurrentSolid = FaceUtils.FaceToSolid(downFaces);
                        // The value is the volume of the solid built from the downward faces,
                        // converted with ToMm3; with no such face, both the result and
                        // CurrentSolid are left untouched.
                        result = FeetUtils.ToMm3(options.CurrentSolid.Volume);
                    }
                }
                return new InterResult(Message.Area2, result);
            }
        }

        //洞施工编号
        [PartCreationPolicy(CreationPolicy.NonShared)]
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.WindowOrDoorHole, "SSBH")]
        public class QiangDongSsbhCalculator : BaseCalculator, IInitializationCalculator
        {
            /// <summary>
            /// No geometry is read; the value comes straight from the instance through the base
            /// GetSsbh.
            /// </summary>
            public InterResult Calculate(CalculatorOptions options)
            {
                return new InterResult(Message.BuildingSerial, GetSsbh(options.CurrentInstance));
            }
        }

        //洞施工位置
        [PartCreationPolicy(CreationPolicy.NonShared)]
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.WindowOrDoorHole, "SGWZ")]
        public class QiangDongSgwzCalculator : BaseCalculator, IInitializationCalculator
        {
            /// <summary>
            /// The value comes from the base GetSgwz and is labelled with Message.BuildingSerial.
            /// </summary>
            public InterResult Calculate(CalculatorOptions options)
            {
                return new InterResult(Message.BuildingSerial, GetSgwz(options.CurrentInstance));
            }
        }

        //洞施工材料
        [PartCreationPolicy(CreationPolicy.NonShared)]
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.WindowOrDoorHole, "SGCL")]
        public class QiangDongSgclCalculator : BaseCalculator, IInitializationCalculator
        {
            /// <summary>
            /// The value comes from the base GetSgcl and is labelled as building material.
            /// </summary>
            public InterResult Calculate(CalculatorOptions options)
            {
                return new InterResult(Message.BuildingMaterial, GetSgcl(options.CurrentInstance));
            }
        }

        //洞其他
        [PartCreationPolicy(CreationPolicy.NonShared)]
        [ComponentExport(typeof(IInitializationCalculator), ComponentType.WindowOrDoorHole, "QT")]
        public class QiangDongQtCalculator : BaseCalculator, IInitializationCalculator
        {
            /// <summary>
            /// The value comes from the base GetSsqh and is labelled Message.Others.
            /// </summary>
            public InterResult Calculate(CalculatorOptions options)
            {
                return new InterResult(Message.Others, GetSsqh(options.CurrentInstance));
            }
        }
    }
}
