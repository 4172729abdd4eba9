using System;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.UserInterfaces.UI.CheckComponent.ViewModels
{
    /// <summary>
    /// An output item's calculation as the instance's analysis results hold it: the result the
    /// instance has for the item (by its code, else its name), its text as the calculation and its
    /// value net (after deduction) or whole (the value with what was deducted from it).
    /// </summary>
    public class InstanceCalculationDetail
    {
        private readonly ModelInstance _instance;
        private readonly QuantitiesCombinationItem _item;

        public InstanceCalculationDetail(ModelInstance instance, QuantitiesCombinationItem item)
        {
            _instance = instance;
            _item = item;
        }

        private InterResult Result(string name)
        {
            return _instance == null || _instance.AnalysisStatus == null ? null : _instance.AnalysisStatus.GetResult(name);
        }

        private InterResult ItemResult
        {
            get { return Result(_item.Code) ?? Result(_item.Name); }
        }

        private static string Detail(InterResult result)
        {
            return result == null ? string.Empty : (result.Text ?? result.Desc ?? string.Empty);
        }

        public string SectionCalculateDetail { get { return Detail(ItemResult); } }

        public string WholeSectionCalculateDetail { get { return Detail(ItemResult); } }

        public double RoundedSectionArea { get { return ItemResult == null ? 0.0 : Math.Round(ItemResult.Value, 4); } }

        public double WholeSectionArea { get { return ItemResult == null ? 0.0 : ItemResult.Value + ItemResult.AreaZero; } }

        public string GetHdjVolumeCalculationDetail(bool net) { return Detail(ItemResult); }

        public double GetHdjVolume(bool net)
        {
            var result = ItemResult;
            return result == null ? 0.0 : (net ? result.Value : result.Value + result.VolumeZero);
        }

        public string GetHdjCoverVolumeCalculationDetail() { return Detail(ItemResult); }

        public double GetHdjCoverVolume() { return ItemResult == null ? 0.0 : ItemResult.Value; }

        public string GetHdjVolumeCalculationDetailForRule(string rule) { return Detail(Result(rule)); }

        public double GetHdjVolumeForRule(string rule)
        {
            var result = Result(rule);
            return result == null ? 0.0 : result.Value;
        }
    }
}
