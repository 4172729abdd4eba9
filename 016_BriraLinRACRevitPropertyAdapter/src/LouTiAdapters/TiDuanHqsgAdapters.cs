/*
 * Exports an adapter for ComponentType.TiduanQsg under key "HQSG", which separates it from the
 * adapter exported for the same type under "QSG". Translation is left wholly to BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.RevitPropertyAdapter;

namespace BriraLin.RAC.RevitPropertyAdapter.LouTiAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.TiduanQsg, "HQSG")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiDuanHqsgAdapters : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        /// <summary>
        /// Hides the base method of the same signature and only forwards to it, so interface
        /// callers get the base result unchanged.
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            return base.GetComponentProp(f);
        }

        #endregion
    }
}
