using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.ComponentShows.ShowFactories;
using RAC.Model.Custom;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.Modeling.Core.Helpers;


namespace BriraLin.RAC.ComponentShows.ZhuangShiShows
{
    /// <summary>
    /// 踢脚表现层
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentShowExport(typeof(Modeling.Core.ComponentShows.Core.IComponentShow), ComponentType.TiJiao)]
    public class TiJiaoShow : ZhuangShiLineShow
    {
        /// <summary>
        /// Draws a skirting. A Link of null or "0" gives a single skirting; any other value gives
        /// the DoubleTrans variant built from two extrusions.
        /// </summary>
        public override IElement Show(ModelInstance f)
        {
            TiJiaoInstance aa = f as TiJiaoInstance;
            IElement e;

            if (aa.Link == "0" || aa.Link == null)
            {
                TiJiaoModel a = new TiJiaoModel(aa);
                a.Create(aa);
                // Here == false is used, unlike the != true test for wainscots, so a null
                // DistributeModel falls to the sketch branch rather than the extrusion.
                if (RacDocumentHelper.Instance.CurrentRacModel.DistributeModel == false)
                {
                    // GetProfile items 0 and 1 are cast to double[,] and paired with
                    // sketchPlanePoint1 as the profile for one extrusion.
                    e = ControlDimensionWhenExtrudeFromProfile(aa, this.DocumentWrapper, a.sketchPlanePoint1, (double[,])a.GetProfile()[0], (double[,])a.GetProfile()[1]);
                }
                else
                {
                    e = ControlDimensionWhenSketch(aa, this.DocumentWrapper, lineModel: a.GetLineModels());
                }


            }
            else
            {
                DoubleTransTiJiaoModel a = new DoubleTransTiJiaoModel(aa);
                a.Create(aa);
                IElement b = ControlDimensionWhenExtrudeFromProfile(aa, this.DocumentWrapper, a.sketchPlanePoint1, (double[,])a.GetProfile()[0], (double[,])a.GetProfile()[1]);
                // The second extrusion uses items 2 and 3 with sketchPlanePoint2, so this profile
                // must hold at least four entries.
                IElement c = ControlDimensionWhenExtrudeFromProfile(aa, this.DocumentWrapper, a.sketchPlanePoint2, (double[,])a.GetProfile()[2], (double[,])a.GetProfile()[3]);
                // The two solids are merged so the caller gets back a single element.
                e = ControlDimensionWhenSolidUnion(b, c);
            }

            return e;
        }

    }
}
