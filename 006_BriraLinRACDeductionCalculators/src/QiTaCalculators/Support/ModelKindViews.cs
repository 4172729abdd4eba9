using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// An instance seen as a component of one kind: CreateInstance gives the view when the instance
    /// is of that kind, else null.
    /// </summary>
    public abstract class ModelKindView
    {
        public ModelInstance Instance { get; private set; }

        protected abstract bool Accepts(ModelInstance instance);

        internal ModelKindView Of(ModelInstance instance)
        {
            if (instance == null || !Accepts(instance))
            {
                return null;
            }
            Instance = instance;
            return this;
        }
    }

    /// <summary>A drainage ditch (a component of the gutter kind).</summary>
    public class PaiShuiGouInstance : ModelKindView
    {
        protected override bool Accepts(ModelInstance instance)
        {
            return instance.ComponentType == ComponentType.GouCao;
        }
    }

    public static class ModelKindViews
    {
        public static T CreateInstance<T>(this ModelInstance instance) where T : ModelKindView, new()
        {
            return (T)new T().Of(instance);
        }
    }
}
