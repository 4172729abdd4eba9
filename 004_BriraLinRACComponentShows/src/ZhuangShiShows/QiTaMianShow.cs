/*
 * Renders a QiTaMian component as sketched lines. Show builds a QiTaMianModel from the instance
 * and passes its line models to the inherited ControlDimensionWhenSketch, then returns the
 * resulting element. The class is a non-shared MEF export keyed to ComponentType.QiTaMian, so each
 * import gets a new instance.
 */
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.ComponentShows.ShowFactories;
using RAC.Model.Custom;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ComponentShows.ZhuangShiShows
{
    /// <summary>
    /// 其他面表现层
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentShowExport(typeof(Modeling.Core.ComponentShows.Core.IComponentShow), ComponentType.QiTaMian)]
    public class QiTaMianShow : ZhuangShiLineShow
    {
        public override IElement Show(ModelInstance f)
        {
          // The as-cast yields null when f is not a QiTaMianInstance.
          QiTaMianInstance instance = f as QiTaMianInstance;
          QiTaMianModel model = new QiTaMianModel ();
          model.Create(instance);
          model.GetLineModels();
          return ControlDimensionWhenSketch(instance,this.DocumentWrapper, lineModel: model.GetLineModels());
        }
    }
}
