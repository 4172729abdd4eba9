/*
 * Converts strings or doubles to decimals rounded to two places with Decimal.Round, which rounds
 * half to even, so "2.345" becomes 2.34. decimal.Parse throws on text it cannot parse.
 */
using System;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Service
{
    public static class DecimalExtension
    {
        /// <summary>
        /// 将string类型数据转换为decimal类型，并保留两位小数
        /// </summary>
        public static decimal ToDecimal(string num)
        {
            return Decimal.Round(decimal.Parse(num), 2);
        }
        /// <summary>
        /// 将double类型数据转换为decimal类型，并保留两位小数
        /// </summary>
        public static decimal ToDecimal(double num)
        {
            return Decimal.Round((decimal)num, 2);
        }

       
    }
}
