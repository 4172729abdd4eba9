/*
 * WPF value converters for the time-manager chart bindings. Both are one-way: converting back
 * throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using BriraLin.RAC.UserInterfaces.API;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.Common;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.Datas;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.Enum;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModelDatas;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.Converter
{
    public class TagConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a Tag, including null, converts to null.
            Tag tag = value as Tag;
            if (tag == null)
                return null;
            return tag.Value;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }


    public class XYDataPointConverter : IValueConverter
    {
        /// <summary>
        /// Values that are not XYDataPoint pass through unchanged. A point always comes back as the
        /// same object.
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            XYDataPoint dataPoint = value as XYDataPoint;
            if (dataPoint == null)
                return value;

            if (dataPoint.YValueSource.Count == 0)
            {
                return dataPoint;
            }
            // Only the first PlanDetailData is used. Its plan ID, time-point type and value go to
            // the point's MethodBindService, so each conversion calls GenerateMethodWithValue as a
            // side effect.
            PlanDetailData detailData = dataPoint.YValueSource[0];
            dataPoint.MethodBindService.GenerateMethodWithValue(detailData.PlanID, detailData.TimePointDataType, detailData.Value);
            return dataPoint;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
