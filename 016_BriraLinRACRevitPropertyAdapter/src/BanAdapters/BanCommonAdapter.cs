using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter.BanAdapters
{
    /// <summary>
    /// Base of the precast slab adapters: a slab's property is read from its element's parameters
    /// as every adapter's is.
    /// </summary>
    public abstract class BanCommonAdapter : BasePropAdapter
    {
    }

    /// <summary>
    /// The element of a precast slab the slab adapters read.
    /// </summary>
    public class BanProperty
    {
        public BanProperty(IElement element)
        {
            Element = element;
        }

        public IElement Element { get; private set; }
    }

    public class BanBVmProperty : BanProperty
    {
        public BanBVmProperty(IElement element) : base(element) { }
    }

    public class BanCProperty : BanProperty
    {
        public BanCProperty(IElement element) : base(element) { }
    }

    public class BanGJLProperty : BanProperty
    {
        public BanGJLProperty(IElement element) : base(element) { }
    }

    public class BanMcProperty : BanProperty
    {
        public BanMcProperty(IElement element) : base(element) { }
    }

    public class BanSHXSProperty : BanProperty
    {
        public BanSHXSProperty(IElement element) : base(element) { }
    }

    public class BanZsfkProperty : BanProperty
    {
        public BanZsfkProperty(IElement element) : base(element) { }
    }
}
