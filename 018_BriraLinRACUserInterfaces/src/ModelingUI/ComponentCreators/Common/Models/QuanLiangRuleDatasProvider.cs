using System.Collections.ObjectModel;
using BriraLin.RAC.Core.AutoLayoutDatas;
using BriraLin.RAC.Core.Core.AutoLayoutManager;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Models
{
    /// <summary>
    /// The ring-beam (圈梁) layout rules of the active project: one list for all its layers, kept in
    /// the project's auto-layout data (saved with the project), so what the screen edits is what
    /// the layout reads.
    /// </summary>
    public class QuanLiangRuleDatasProvider
    {
        private readonly BaseCommonProvider _provider;
        private ObservableCollection<QuanLiangRuleData> _rules;
        private IAutoLayoutDataManager _rulesOf;

        public QuanLiangRuleDatasProvider(BaseCommonProvider provider)
        {
            _provider = provider;
        }

        /// <summary>
        /// The rules of the layer ("All": of every layer; the project's rules hold for all its
        /// layers). Without a project the rules live here only.
        /// </summary>
        public ObservableCollection<QuanLiangRuleData> GetSelectedLayerQuanLiangRuleDatas(string layerName)
        {
            IAutoLayoutDataManager data = _provider.ActiveModel == null ? null : _provider.ActiveModel.AutoLayoutDataManager;
            if (_rules == null || !ReferenceEquals(data, _rulesOf) || (data != null && !ReferenceEquals(data.QuanLiangRuleDatas, _rules)))
            {
                _rules = data == null || data.QuanLiangRuleDatas == null
                    ? new ObservableCollection<QuanLiangRuleData>()
                    : new ObservableCollection<QuanLiangRuleData>(data.QuanLiangRuleDatas);
                _rulesOf = data;
                if (data != null)
                {
                    data.QuanLiangRuleDatas = _rules;
                }
            }
            return _rules;
        }
    }
}
