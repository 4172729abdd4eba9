using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>The instance seen through its type: its geometry (a finish's for finish kinds).</summary>
        public ComponentTypeInstance TypeInstance
        {
            get { return new ComponentTypeInstance(this); }
        }
    }

    /// <summary>An instance seen through its type.</summary>
    public class ComponentTypeInstance
    {
        private static readonly ComponentType[] FinishTypes =
        {
            ComponentType.DiMian, ComponentType.TianPeng, ComponentType.TiJiao, ComponentType.QiangQun,
            ComponentType.QiangMian, ComponentType.QiTaMian, ComponentType.WuMian, ComponentType.ZiDingYiMian
        };

        private readonly ModelInstance _instance;

        public ComponentTypeInstance(ModelInstance instance)
        {
            _instance = instance;
        }

        /// <summary>The geometry of the type: a finish's geometry for finish kinds, else none.</summary>
        public object Geometry
        {
            get { return FinishTypes.Contains(_instance.ComponentType) ? new ZhuangshiComponentGeometry(_instance) : null; }
        }
    }

    /// <summary>The geometry of a finish: the components it meets, storey by storey.</summary>
    public class ZhuangshiComponentGeometry
    {
        private readonly ModelInstance _finish;

        public ZhuangshiComponentGeometry(ModelInstance finish)
        {
            _finish = finish;
        }

        /// <summary>The components meeting the finish on the storey (its level id).</summary>
        public IList<ModelInstance> GetRelevantInstances(string layer)
        {
            return CurrentModel.GetIntersectComponents(_finish).Where(c => c.LevelID == layer).ToList();
        }
    }
}
