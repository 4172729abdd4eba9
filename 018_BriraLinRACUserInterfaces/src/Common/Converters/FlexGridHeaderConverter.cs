/*
 * Builds a one-line cost header from a list of SummaryRow, reading only the third row: HJ is shown
 * as the total cost and ZCHJ as the main-material cost, both in units of 10,000 (万元), followed by
 * their percentage share.
 */
using BriraLin.RAC.StorageLib.Manager.Classes.Core.Cost;
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.Common.Converters
{
    [Export]
    public class FlexGridHeaderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var changedSummaryRow = value as List<SummaryRow>;
            if (changedSummaryRow == null)
            {
                // Null or non-list input yields null, so the header shows nothing.
                return null;
            }

            if (changedSummaryRow.Count != 3)
            {
                // Any row count other than three gives this fixed all-zero text.
                return "项目总造价：0.00 万元。主材费：0.00 万元。主材费比重：0.00%。";
            }

            decimal totalAmount = changedSummaryRow[2].HJ;

            decimal mainMaterialAmount = changedSummaryRow[2].ZCHJ;

            string mainMaterialPercent = "0.00%";
            if (mainMaterialAmount != 0 && totalAmount != 0)
            {
                // The share divides ZCHJ by HJ minus QT1 and rounds to two places; e.g. ZCHJ
                // 30000, HJ 110000 and QT1 10000 give 30000 / 100000 × 100 = 30.
                mainMaterialPercent = Math.Round((mainMaterialAmount / (totalAmount - changedSummaryRow[2].QT1)) * 100, 2)
                .ToString() + "%";
            }

            // E.g. HJ 1234567 divided by 10000 is 123.4567, which is shown as 123.46 万元.
            string title = "项目总造价：" + Math.Round(totalAmount / 10000, 2)
                + " 万元。主材费：" + Math.Round(mainMaterialAmount / 10000, 2)
                + " 万元。主材费比重：" + mainMaterialPercent + "。";

            return title;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
