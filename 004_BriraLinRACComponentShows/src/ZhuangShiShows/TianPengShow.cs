/*
 * Renders a TianPeng component as an extrusion. Show builds a TianPengModel from the instance and
 * passes its ModelArea to the inherited ControlDimensionWhenExtrude, returning that element.
 * Unlike the line-based shows, the class derives from ZhuangShiBaseShow. It is a non-shared MEF
 * export keyed to ComponentType.TianPeng.
 */
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.ComponentShows.ShowFactories;
using System.ComponentModel.Composition;
using RAC.Model.Custom;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.Modeling.Core.Helpers;

namespace BriraLin.RAC.ComponentShows.ZhuangShiShows
{
    /// <summary>
    /// 天棚表现层
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentShowExport(typeof(Modeling.Core.ComponentShows.Core.IComponentShow), ComponentType.TianPeng)]
    public class TianPengShow : ZhuangShiBaseShow
    {
        public override IElement Show(ModelInstance f)
        {
            TianPengInstance instance = f as TianPengInstance;
            TianPengModel model = new TianPengModel();
            model.Create(instance);
            return ControlDimensionWhenExtrude(instance, this.DocumentWrapper, model.ModelArea);
        }
    }
}
