/*
 * Maps an element exported under the "WSCD" key onto TranslateProperty. It combines one height
 * measured from the family instance's solid geometry with named parameters. The geometry step runs
 * first and yields lineoff, which is used only for WscdTop; every other field comes from a single
 * parameter read. Numeric parameters are cast to double, converted to millimetres and turned into
 * text, and direction and type texts are upper-cased.
 */
using System;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.部件, "WSCD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieWscdAdapter : QiTaCommonAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            // If the element is not a FamilyInstance, fi is null, the geometry step is skipped and
            // lineoff stays at 0.
            RvtDB.FamilyInstance fi = f as RvtDB.FamilyInstance;
            // Only the first Solid in the instance's geometry is examined, and a new default
            // Options object is used for the request.
            RvtDB.Solid solid = fi == null ? null : fi.get_Geometry(new RvtDef.Options()).ToEnumerable<RvtDB.GeometryObject>().OfType<RvtDB.Solid>().FirstOrDefault();
            // A face qualifies when its normal at UV (0, 0) has a Y component within 0.00001 of 1
            // and its origin has a positive Y. Among the qualifying faces, the one with the
            // highest normal Z supplies its origin Z. With no qualifying face, FirstOrDefault
            // returns 0. Each face passing the normal test must be a PlanarFace for Origin to be
            // read.
            double lineoff = solid == null ? 0 : (from face in solid.Faces.ToEnumerable()
                              where Math.Abs((face.ComputeNormal(new RvtDef.UV(0, 0)) as RvtDef.XYZ).Y - 1) < 0.00001 && (face as RvtDB.PlanarFace).Origin.Y > 0
                              orderby (face.ComputeNormal(new RvtDef.UV(0, 0)) as RvtDef.XYZ).Z descending
                              select (face as RvtDB.PlanarFace).Origin.Z).FirstOrDefault();

            // Each numeric parameter must come back as a double for the (double) casts to succeed.
            // The two offsets and 边底板偏移量 use the ConvertFootToMillimeter overload with a second
            // argument of 0. The paddings, thickness, height, SD 宽给 and both blank lengths use the
            // one-argument form.
            return new TranslateProperty
            {
                WscdTy_offset = f.GetParameters("TY offset", p => Toolkit.ConvertFootToMillimeter((double)p, 0)).ToString(),
                WscdTx_length = f.GetParameters("TX padding", p => Toolkit.ConvertFootToMillimeter((double)p)).ToString(),
                WscdTx_length2 = f.GetParameters("ARB padding", p => Toolkit.ConvertFootToMillimeter((double)p)).ToString(),
                WscdTx_offset = f.GetParameters("TX offset", p => Toolkit.ConvertFootToMillimeter((double)p, 0)).ToString(),
                WscdTush_off = f.GetParameters("边底板偏移量", p => Toolkit.ConvertFootToMillimeter((double)p, 0)).ToString(),

                WscdTthick = f.GetParameters("T-构件厚度", p => Toolkit.ConvertFootToMillimeter((double)p)).ToString(),
                WscdTheight = f.GetParameters("T-构件高度", p => Toolkit.ConvertFootToMillimeter((double)p)).ToString(),
                WscdSdjjb = f.GetParameters("垫层内外框类型"),
                WscdSdjk = f.GetParameters("SD 宽给", p => Toolkit.ConvertFootToMillimeter((double)p)).ToString(),
                WscdTop = Toolkit.ConvertFootToMillimeter(lineoff).ToString(),
                WscdTtwleigth = f.GetParameters("不锈钢上盘留白长度", p => Toolkit.ConvertFootToMillimeter((double)p)).ToString(),
                WscdTthumbleigth = f.GetParameters("不锈钢下盘留白长度", p => Toolkit.ConvertFootToMillimeter((double)p)).ToString(),
                WscdTthumbcd = f.GetParameters("下盘内盘方向", p => p.ToString().ToUpper()),
                WscdTtwlc = f.GetParameters("上盘内盘方向", p => p.ToString().ToUpper()),
                WscdTtwcd = f.GetParameters("上盘类型", p => p.ToString().ToUpper()),
                WscdTthumbcd4 = f.GetParameters("下盘类型", p => p.ToString().ToUpper()),
                WscdTthumbcd5 = f.GetParameters("是否单槽盘类型", p => p.ToString().ToUpper())
            };
        }
        public TaiJieWscdAdapter() { }
    }
}
