/*
 * Exports an adapter for ComponentType.TiduanQsg under key "QSG", beside the "HQSG" adapter for
 * that same type. NonShared creation gives each import a fresh instance, and all translation is
 * done by BasePropAdapter.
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
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.TiduanQsg, "QSG")]
    public class TiDuanQsgAdapters : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        /// <summary>
        /// Only forwards to the hidden base method, returning its result as is.
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            return base.GetComponentProp(f);
        }

        #endregion
    }
}
