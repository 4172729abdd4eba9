/*
 * Supplies the property adapter exported for ComponentType.PoDao under key "PDIG". The NonShared
 * policy gives each importer a fresh instance.
 */
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters {
	[ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.PoDao, "PDIG"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class PoDaoPDIGAdapter : QiTaCommonAdapter, IRevitPropertyAdapter {
		/// <summary>
		/// 破碎、隔栅、坡脚加固
		/// 流程 - 插值 -（数量减透水管所占数量）
		/// </summary>
		public TranslateProperty GetComponentProp(IElement f) {

			// The adapter holds no state, so the result comes entirely from the inherited
			// GetComponentPropByInsertValue helper, called on the element as given.
			return GetComponentPropByInsertValue(f);
		}
	}
}
