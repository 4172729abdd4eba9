/*
 * Renders a QiangQun component as sketched lines. Show picks one of three line models by the
 * instance's Link value and creates it from the instance. Unless the current RAC model is in
 * distributed mode, every line is flattened to Z = 0 before the lines go to the inherited
 * ControlDimensionWhenSketch. The class is a non-shared MEF export keyed to
 * ComponentType.QiangQun.
 */
using System.Collections.Generic;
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
    /// 墙裙表现层
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentShowExport(typeof(Modeling.Core.ComponentShows.Core.IComponentShow), ComponentType.QiangQun)]
    public class QiangQunShow : ZhuangShiLineShow
    {
        public override IElement Show(ModelInstance f)
        {
            QiangQunInstance instance = f as QiangQunInstance;
            IElement e;
            // Link selects the variant: "1" or null gives QiangQunModel, "2" gives
            // DoubleQiangQunModel, and any other value falls through to DoubleTransQiangQunModel.
            if (instance.Link == "1" || instance.Link == null)
            {
                QiangQunModel model = new QiangQunModel();
                model.Create(instance);
                // The y field is set after Create and before the lines are requested; only this
                // variant sets it.
                model.y = 0.009;
                // Any DistributeModel value other than true takes the flattening path, e.g. a line
                // with both ends at Z = 3 is sketched with both ends at Z = 0 and X and Y
                // unchanged.
                if (RacDocumentHelper.Instance.CurrentRacModel.DistributeModel != true)
                {
                    List<LineModel> line = model.GetLineModels();
                    // Start and End are changed in place on the objects in the returned list, and
                    // that same list is then passed to the sketch helper.
                    line.ForEach(linePoint =>
                    {
                        linePoint.Start.Z = 0;
                        linePoint.End.Z = 0;
                    });

                    e = ControlDimensionWhenSketch(instance, this.DocumentWrapper, lineModel: line);
                }
                else
                {
                    e = ControlDimensionWhenSketch(instance, this.DocumentWrapper, lineModel: model.GetLineModels());
                }

            }
            else if (instance.Link == "2")
            {
                DoubleQiangQunModel model = new DoubleQiangQunModel();
                model.Create(instance);
                model.GetLineModels();
                // Same Z-flattening rule as the single variant, applied to this model's lines.
                if (RacDocumentHelper.Instance.CurrentRacModel.DistributeModel != true)
                {
                    List<LineModel> line = model.GetLineModels();
                    line.ForEach(linePoint =>
                    {
                        linePoint.Start.Z = 0;
                        linePoint.End.Z = 0;
                    });

                    e = ControlDimensionWhenSketch(instance, this.DocumentWrapper, lineModel: line);
                }
                else
                {
                    e = ControlDimensionWhenSketch(instance, this.DocumentWrapper, lineModel: model.GetLineModels());
                }

            }
            else
            {
                // Reached for every Link value other than null, "1" or "2".
                DoubleTransQiangQunModel model = new DoubleTransQiangQunModel();
                model.Create(instance);
                model.GetLineModels();
                if (RacDocumentHelper.Instance.CurrentRacModel.DistributeModel != true)
                {
                    List<LineModel> line = model.GetLineModels();
                    line.ForEach(linePoint =>
                    {
                        linePoint.Start.Z = 0;
                        linePoint.End.Z = 0;
                    });

                    e = ControlDimensionWhenSketch(instance, this.DocumentWrapper, lineModel: line);
                }
                else
                {
                    e = ControlDimensionWhenSketch(instance, this.DocumentWrapper, lineModel: model.GetLineModels());
                }
            }

            // Each branch assigns e, so it is always set here.
            return e;
        }
    }
}
