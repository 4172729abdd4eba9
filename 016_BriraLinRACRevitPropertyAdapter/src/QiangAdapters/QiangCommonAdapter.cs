/*
 * Abstract base shared by the Qiang adapters. It adds GetHd to what BasePropAdapter supplies, and
 * through it those adapters inherit FS, ZFS and GetSectionFaceArea.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter.QiangAdapters
{
    public abstract class QiangCommonAdapter : BasePropAdapter
    {
        protected double GetHd(IElement f)
        {
            return 0;
        }
    }
}
