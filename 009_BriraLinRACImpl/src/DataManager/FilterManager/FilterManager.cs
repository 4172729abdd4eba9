/*
 * Base for filter managers. It holds the ComponentFilter that subclasses replace and exposes that
 * filter's time filters by type. It turns a predicate into a selection by passing it to
 * CWM.Instance.Select, together with the current Revit document's id and the floor, inner wall,
 * outer wall and inner-outer wall layer ids from BIMConfig. Subclasses supply UpdateFilter and
 * GetSelectedComponents. The current Revit model is resolved afresh on each access.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AccessControl;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.FilterManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Filter;
using BriraLin.RAC.Core.DB.Work;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;

namespace BriraLin.RAC.Impl.DataManager.FilterManager {
    public abstract class FilterManager : IFilterManager {
        private ComponentFilter _componentFilter;
        protected TaskTimeFilter TaskTimeFilter;
        protected SpecificTimeFilter SpecificTimeFilter;

        /// <summary>
        /// 更新过滤
        /// </summary>
        public abstract void UpdateFilter(ComponentFilter filter, ITimeFilter timeFilter);

        /// <summary>
        /// 获得已选组件
        /// </summary>
        public abstract IDictionary<ComponentType, IList<ModelInstance>> GetSelectedComponents();

        public ComponentFilter ComponentFilter { get; protected set; }

        protected FilterManager() {
            // Gives the filter a value before any subclass constructor runs, so
            // CalculateFilterManager can read its calculation option there.
            this.ComponentFilter = new ComponentFilter();
        }

        /// <summary>
        /// 获得时间过滤
        /// </summary>
        public ITimeFilter GetTimeFilter(TimeFilterType type) {
            // The as cast yields null, rather than throwing, when the stored entry is not an
            // ITimeFilter.
            return this.ComponentFilter.timeFilter[type] as ITimeFilter;
        }

        protected IRevitModel CurrentRevitModel {
            get {
                // Looked up on every access, so each call sees whatever model is registered at
                // that moment. Absence raises ApplicationException instead of returning null.
                var revitModel = ObjectProvider.Get<IRevitModel>();
                if (null == revitModel)
                    throw new ApplicationException();
                return revitModel;
            }
        }
        protected IDictionary<ComponentType, IList<ModelInstance>> GetSelectedComponents(Func<ModelInstance, bool> filterFunc, Func<ModelInstance, bool> filterFunc2 = null) {
            // Read first, so a missing model fails before CWM is queried.
            var docId = this.CurrentRevitModel.document.Id.IntegerValue;
            // The two branches differ only in whether the second predicate is forwarded; a null
            // filterFunc2 selects the shorter Select overload. Each layer id goes through
            // Convert.ToInt32, which throws when a config value cannot be converted.
            return filterFunc2 == null ? CWM.Instance.Select(instance => instance.passStatu, instance => instance.igidL, Convert.ToInt32(BIMConfig.Instance.data.layer.id.floor), Convert.ToInt32(BIMConfig.Instance.data.layer.id.wallInside)
            , Convert.ToInt32(BIMConfig.Instance.data.layer.id.wallOutside), Convert.ToInt32(BIMConfig.Instance.data.layer.id.wallInOut), docId, filterFunc) :
                CWM.Instance.Select(instance => instance.passStatu, instance => instance.igidL, Convert.ToInt32(BIMConfig.Instance.data.layer.id.floor), Convert.ToInt32(BIMConfig.Instance.data.layer.id.wallInside)
            , Convert.ToInt32(BIMConfig.Instance.data.layer.id.wallOutside), Convert.ToInt32(BIMConfig.Instance.data.layer.id.wallInOut), docId, filterFunc, filterFunc2);
        }
    }
}
