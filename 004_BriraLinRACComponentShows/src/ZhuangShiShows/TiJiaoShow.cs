/*
 * Renders a TiJiao component as geometry. With Link "0" or null, a TiJiaoModel is extruded from
 * its first two profiles on sketchPlanePoint1, or drawn from its line models in distributed mode.
 * Any other Link builds a DoubleTransTiJiaoModel whose two extrusions are merged by
 * ControlDimensionWhenSolidUnion. The class is a non-shared MEF export keyed to
 * ComponentType.TiJiao.
 */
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
        public override IElement Show(ModelInstance f)
        {
            TiJiaoInstance instance = f as TiJiaoInstance;
            IElement e;

            if (instance.Link == "0" || instance.Link == null)
            {
                TiJiaoModel model = new TiJiaoModel(instance);
                model.Create(instance);
                // Extrusion happens only when DistributeModel equals false; any other value takes
                // the sketch path.
                if (RacDocumentHelper.Instance.CurrentRacModel.DistributeModel == false)
                {
                    // Entries 0 and 1 of GetProfile are cast to double[,] and passed as the two
                    // profile arguments.
                    e = ControlDimensionWhenExtrudeFromProfile(instance, this.DocumentWrapper, model.sketchPlanePoint1, (double[,])model.GetProfile()[0], (double[,])model.GetProfile()[1]);
                }
                else
                {
                    e = ControlDimensionWhenSketch(instance, this.DocumentWrapper, lineModel: model.GetLineModels());
                }


            }
            else
            {
                DoubleTransTiJiaoModel model = new DoubleTransTiJiaoModel(instance);
                model.Create(instance);
                IElement firstSolid = ControlDimensionWhenExtrudeFromProfile(instance, this.DocumentWrapper, model.sketchPlanePoint1, (double[,])model.GetProfile()[0], (double[,])model.GetProfile()[1]);
                // Entries 2 and 3 pair with sketchPlanePoint2; both solids are then joined into
                // one element.
                IElement secondSolid = ControlDimensionWhenExtrudeFromProfile(instance, this.DocumentWrapper, model.sketchPlanePoint2, (double[,])model.GetProfile()[2], (double[,])model.GetProfile()[3]);
                e = ControlDimensionWhenSolidUnion(firstSolid, secondSolid);
            }

            return e;
        }

    }
}
