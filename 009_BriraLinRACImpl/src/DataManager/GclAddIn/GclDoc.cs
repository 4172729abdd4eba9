using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using BriraLin.GclZaojiaAPI.DB;
using BriraLin.GclZaojiaAPI.DB.Enum;
using BriraLin.GclZaojiaAPI.DB.Filters;
using BriraLin.GclZaojiaAPI.DB.Gj;
using BriraLin.GclZaojiaAPI.DB.Quantity;
using BriraLin.GclZaojiaAPI.DB.QuantityCombination;
using BriraLin.GclZaojiaAPI.Gcl;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.Impl.DataManager.GclAddIn
{
    /// <summary>
    /// A project model as the cost program sees it: its project, the workset it last worked on holding the model's
    /// calculated quantities, the price feedback and the view.
    /// </summary>
    internal class GclDoc : IGclDoc
    {
        private readonly IRevitModel _model;
        private readonly IComponentGroupManager _componentGroupManager;
        private readonly GclFeedback _feedback;
        private readonly GclView _view = new GclView();
        private Guid? _id;
        private ProjectInfo _projectInfo;
        private Workset _lastWorkset;

        public GclDoc(IRevitModel model, IComponentGroupManager componentGroupManager)
        {
            _model = model;
            _componentGroupManager = componentGroupManager;
            _feedback = new GclFeedback(model);
        }

        /// <summary>
        /// The project model's Id unless the cost program sets another.
        /// </summary>
        public Guid Id
        {
            get { return _id ?? _model.Id; }
            set { _id = value; }
        }

        public ProjectInfo ProjectInfo
        {
            get { return _projectInfo ?? (_projectInfo = new ProjectInfo { ProjPath = _model.PathName, DocId = Id }); }
            set { _projectInfo = value; }
        }

        /// <summary>
        /// The workset the cost program last worked on (one named after the model until it sets one), holding the
        /// model's quantities as calculated when it is read.
        /// </summary>
        public Workset LastWorkset
        {
            get
            {
                if (_lastWorkset == null)
                {
                    _lastWorkset = new Workset(Path.GetFileNameWithoutExtension(_model.PathName));
                }
                _lastWorkset.QuantityManager = CreateQuantities();
                return _lastWorkset;
            }
            set { _lastWorkset = value; }
        }

        public IFeedback Feedback
        {
            get { return _feedback; }
        }

        public IView View
        {
            get { return _view; }
        }

        /// <summary>
        /// The calculated results on the model's instances: one bill-item combination per component class and
        /// numeric property, holding each instance's result as a quantity of that instance; the combination's value
        /// is their sum. The levels the quantities lie on are offered to the cost program's level filter, in the
        /// project's level order.
        /// </summary>
        private QuantityManager CreateQuantities()
        {
            var quantityManager = new QuantityManager();
            var combinations = new Dictionary<string, QuantityQdCombination>();
            var layerNames = new List<string>();
            foreach (var instance in _model.ModelComponentManager.GetAllComponentInstances())
            {
                var status = instance.AnalysisStatus;
                if (status == null || status.Results.Count == 0)
                {
                    continue;
                }
                var layer = _model.ProjLayerMgr.GetLayer(instance.ComponentDef.LayerId);
                var gjInstance = new GjInstance
                {
                    Id = instance.Id,
                    GjName = instance.ComponentDef.Name,
                    GjNumber = instance.RvtId,
                    LayerName = layer == null ? null : layer.Name,
                    Location = instance.Grids == null ? null : string.Join(",", instance.Grids)
                };
                if (gjInstance.LayerName != null && !layerNames.Contains(gjInstance.LayerName))
                {
                    layerNames.Add(gjInstance.LayerName);
                }
                foreach (var result in status.Results.Where(r => r.Value != null))
                {
                    var item = status.PropertyItems.FirstOrDefault(p => p.Name == result.Key);
                    if (item != null && (item.DataType == DataType.Data_Char || item.DataType == DataType.Data_String))
                    {
                        continue;
                    }
                    var key = (int)instance.ComponentType + "|" + result.Key;
                    QuantityQdCombination combination;
                    if (!combinations.TryGetValue(key, out combination))
                    {
                        var componentClass = _componentGroupManager.GetComponent(instance.ComponentType);
                        combination = new QuantityQdCombination
                        {
                            Id = CombinationId(key),
                            Name = componentClass == null ? result.Key : componentClass.Name + "-" + result.Key,
                            Code = item == null ? result.Value.Code : item.Code,
                            Unit = item == null ? null : item.Unit,
                            Filter = new LayerFilter()
                        };
                        combinations.Add(key, combination);
                    }
                    combination.GjQuantities.Add(new SingleQuantity
                    {
                        Expression = result.Value.Express,
                        Value = result.Value.Value,
                        RelatedGjInstance = gjInstance,
                        IsInUse = true
                    });
                    combination.Value += result.Value.Value;
                }
            }
            foreach (var combination in combinations.Values)
            {
                quantityManager.Add(combination);
            }
            if (combinations.Count > 0)
            {
                var layerStatus = (LayerFilterStatus)quantityManager.GetFilterStatus(FilterType.Level);
                foreach (var layerName in layerNames)
                {
                    layerStatus.LayerStatus[layerName] = true;
                }
                quantityManager.SortFilterStatusByLayer(_model.ProjLayerMgr.Layers.Select(l => l.Name));
            }
            return quantityManager;
        }

        /// <summary>
        /// The same combination of the same document keeps its Id from one reading to the next.
        /// </summary>
        private Guid CombinationId(string key)
        {
            using (var md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(Id + "|" + key)));
            }
        }

        /// <summary>
        /// The take-off's combinations are filtered by level.
        /// </summary>
        private class LayerFilter : IFilter
        {
            private readonly IList<string> _groupNumbers = new List<string>();

            public IList<string> GroupNumbers
            {
                get { return _groupNumbers; }
            }

            public FilterType FilterType
            {
                get { return FilterType.Level; }
            }
        }
    }
}
