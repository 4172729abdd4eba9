/*
 * Selects the model instances relevant to a calculation. An instance qualifies when its Zuofa time
 * has not yet passed, its Show time already has, and its project level z lies inside an enabled
 * layer of the current Revit model's structure. Construction is allowed only after the
 * access-control check for the filter key passes. It copies the calculation option out of the
 * ComponentFilter that the base constructor has already created. UpdateFilter swaps in a new
 * ComponentFilter and pushes that filter's cache time into the specific time filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using BriraLin.GclZaojiaAPI.DB.Enum;
using AccessControl;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.FilterManager;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Filter;
using BriraLin.RAC.Core.DB.Work;
using BriraLin.RAC.Core.DB.Filter.Option;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Impl.DataManager.FilterManager {
    public class CalculateFilterManager : FilterManager, ICalculateFilterManager {
        private bool FilterComponent(ModelInstance instance) {
            // True when at least one switched-on layer spans the instance's z, with both bounds
            // inclusive. For example, a layer at height 3.0 with thickness 3.0 covers z from 3.0
            // to 6.0, so z 6.0 passes and 6.1 does not. An empty structure yields false.
            var layerFlg = (from layer in this.CurrentRevitModel.model.structure
                            where layer.switch_on == true
                            where layer.height <= instance.prj_level_position_z
                            where layer.height + layer.layer >= instance.prj_level_position_z
                            select instance).Count() > 0;
            return layerFlg;
        }
        private CalculateFilterOption _option;

        public CalculateFilterOption Option { get; private set; }

        public ComponentsTrees ComponentsTrees { get; } = new ComponentsTrees();

        /// <summary>
        /// 确认规则属性设置
        /// </summary>
        public void ConfirmOption(CalculateFilterOption filterOption) {
            // Stores the option only in the private field; the public Option property keeps the
            // value read in the constructor.
            this._option = filterOption;
        }

        /// <summary>
        /// 更新过滤
        /// </summary>
        public override void UpdateFilter(ComponentFilter filter, ITimeFilter timeFilter) {
            this.ComponentFilter = filter;
            // Keeps the specific time filter's cache time in step with the filter just installed.
            this.SpecificTimeFilter.timeCacheDateTime = filter.timeCacheDateTime;
        }

        /// <summary>
        /// 获得已选组件
        /// </summary>
        public override IDictionary<ComponentType, IList<ModelInstance>> GetSelectedComponents() {
            // Zuofa may equal the current time, but Show must be strictly earlier. Because &&
            // short-circuits, the layer scan runs only for instances that pass the time test.
            var components = base.GetSelectedComponents(instance => ((instance.GetTime(TimeType.Zuofa) >= DateTime.Now && instance.GetTime(TimeType.Show) < DateTime.Now))
                    && FilterComponent(instance));
            var comnew = components;

            return comnew;
        }

        public CalculateFilterManager() {
            var aclManager = ObjectProvider.Get<IAclManager>(AclService.EntryId);
            // A failed check aborts construction with ApplicationException, so no manager exists
            // without the filter permission.
            if (aclManager.Check(AclService.TheFilterKey)) {
                this.Option = base.ComponentFilter.calculateFilterOption;
            }
            else {
                throw new ApplicationException();
            }
        }
    }
}
