/*
 * Abstract base extending BasePropAdapter with a protected GetSectionFace helper, typed to return
 * an IFace for a given IElement.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter.ZhuAdapters
{
    public abstract class ZhuCommonAdapter : BasePropAdapter
    {
        protected IFace GetSectionFace(IElement f)
        {
            return null;
        }
    }
}
