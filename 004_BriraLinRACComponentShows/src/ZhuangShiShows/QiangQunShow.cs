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
        /// <summary>
        /// Draws a wainscot as sketched lines. Link picks the model: null or "1" gives a single
        /// wainscot, "2" a double one, and any other value the DoubleTrans variant.
        /// </summary>
        public override IElement Show(ModelInstance f)
        {
            QiangQunInstance aa = f as QiangQunInstance;
            IElement e;
            // The cast at 27 yields null for a non-QiangQun instance, so this line throws a
            // NullReferenceException rather than falling through.
            if (aa.Link == "1" || aa.Link == null)
            {
                QiangQunModel a = new QiangQunModel();
                a.Create(aa);
                // Set after Create, so this value of y only affects what later reads it, such as
                // GetLineModels, not Create itself.
                a.y = 0.009;
                // The != true test treats a DistributeModel of false or null the same, so both
                // flatten the lines to Z = 0. Only true keeps them at their height.
                if (RacDocumentHelper.Instance.CurrentRacModel.DistributeModel != true)
                {
                    List<LineModel> line = a.GetLineModels();
                    line.ForEach(linePoint =>
                    {
                        // Mutates the points inside the returned list, so the sketch is drawn at Z
                        // = 0; a line at Z = 3.0 becomes 0.
                        linePoint.Start.Z = 0;
                        linePoint.End.Z = 0;
                    });

                    e = ControlDimensionWhenSketch(aa, this.DocumentWrapper, lineModel: line);
                }
                else
                {
                    e = ControlDimensionWhenSketch(aa, this.DocumentWrapper, lineModel: a.GetLineModels());
                }

            }
            else if (aa.Link == "2")
            {
                DoubleQiangQunModel a = new DoubleQiangQunModel();
                a.Create(aa);
                // The result is discarded; the lines actually drawn come from the later
                // GetLineModels call in the chosen branch.
                a.GetLineModels();
                if (RacDocumentHelper.Instance.CurrentRacModel.DistributeModel != true)
                {
                    List<LineModel> line = a.GetLineModels();
                    line.ForEach(linePoint =>
                    {
                        linePoint.Start.Z = 0;
                        linePoint.End.Z = 0;
                    });

                    e = ControlDimensionWhenSketch(aa, this.DocumentWrapper, lineModel: line);
                }
                else
                {
                    e = ControlDimensionWhenSketch(aa, this.DocumentWrapper, lineModel: a.GetLineModels());
                }

            }
            else
            {
                DoubleTransQiangQunModel a = new DoubleTransQiangQunModel();
                a.Create(aa);
                a.GetLineModels();
                if (RacDocumentHelper.Instance.CurrentRacModel.DistributeModel != true)
                {
                    List<LineModel> line = a.GetLineModels();
                    line.ForEach(linePoint =>
                    {
                        linePoint.Start.Z = 0;
                        linePoint.End.Z = 0;
                    });

                    e = ControlDimensionWhenSketch(aa, this.DocumentWrapper, lineModel: line);
                }
                else
                {
                    e = ControlDimensionWhenSketch(aa, this.DocumentWrapper, lineModel: a.GetLineModels());
                }
            }

            return e;
        }
    }
}
