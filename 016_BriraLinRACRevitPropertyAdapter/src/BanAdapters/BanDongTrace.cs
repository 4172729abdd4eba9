using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter.BanAdapters
{
    /// <summary>The calculation cells an opening adapter's formula trace names.</summary>
    public enum CalPropertyType
    {
        CALPROPTYPE_HUNGNINGTUTIJIAO,
        CALPROPTYPE_BIGMEASUREB,
        CALPROPTYPE_BIGMEASUREH,
        CALPROPTYPE_DIGUANSD,
        CALPROPTYPE_DIGUANMM,
        CALPROPTYPE_CELIANB,
    }

    /// <summary>A calculation cell: the formula and parameter it is worked out by, and its values.</summary>
    public class CalPropertyCell
    {
        public string TxtMethodFormula { get; set; }

        public string TxtMethodParam { get; set; }

        public object TxtValue1 { get; set; }

        public object TxtValue2 { get; set; }
    }

    /// <summary>The calculation cells, one per kind, shared by the adapters.</summary>
    public static class ComponentCalPropertyPower
    {
        private static readonly Dictionary<CalPropertyType, CalPropertyCell> Cells = new Dictionary<CalPropertyType, CalPropertyCell>();

        public static CalPropertyCell GetCalPropertyCell(CalPropertyType type)
        {
            lock (Cells)
            {
                CalPropertyCell cell;
                if (!Cells.TryGetValue(type, out cell))
                {
                    cell = new CalPropertyCell();
                    Cells[type] = cell;
                }
                return cell;
            }
        }
    }

    /// <summary>Writes a value as JSON text (null, text, numbers and yes/no; anything else as its quoted text).</summary>
    public static class JsonHelper
    {
        public static string ObjToJson(object value)
        {
            if (value == null)
            {
                return "null";
            }
            if (value is bool)
            {
                return (bool)value ? "true" : "false";
            }
            if (value is double || value is float || value is decimal || value is int || value is long || value is short)
            {
                return ((System.IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            }
            return "\"" + value.ToString().Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n") + "\"";
        }
    }

    /// <summary>The adapters' debug log (the trace listeners).</summary>
    public static class LogHelper
    {
        public static void Debug(string message)
        {
            Trace.WriteLine(message, "Debug");
        }
    }

    public partial class BanDongProperty
    {
        /// <summary>钢筋密度 of the opening (its parameter; 0 without one).</summary>
        public double GetGangJinMiDu()
        {
            return PubFunc.GetGangJinMiDuForBanDong(Element);
        }

        /// <summary>通长: the longer horizontal side of the opening's bounding box (mm); 0 without one.</summary>
        public double GetDGDTongChang()
        {
            IBoundingBoxXYZ box = Element == null ? null : Element.get_BoundingBox(null);
            return box == null ? 0 : System.Math.Max(box.Max.X - box.Min.X, box.Max.Y - box.Min.Y) * MillimetresPerFoot;
        }

        /// <summary>容重: the number the opening's 容重 parameter holds; 0 without one.</summary>
        public double GetDGDRongZhongLiang()
        {
            IParameter parameter = Element == null ? null : Element.get_Parameter("容重");
            return parameter != null && parameter.HasValue && parameter.StorageType == StorageType.Double ? parameter.AsDouble() : 0;
        }
    }
}
