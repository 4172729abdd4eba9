// Stand-in for ComponentOne's C1.WPF.C1Chart (no vendor source recalled; written from the callers
// in the parts): a plain WPF chart that draws its data's high-low series as bars.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.C1Chart")]

namespace C1.WPF.C1Chart
{
    public class C1Chart : Control
    {
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register(
            "Data", typeof(ChartData), typeof(C1Chart), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        int updating;

        public C1Chart()
        {
            this.View = new ChartView();
            this.View3D = new View3D();
        }

        public ChartView View { get; set; }

        /// <summary>The chart's 3D view (rotation about the X and Y axes); the bars are drawn flat.</summary>
        public View3D View3D { get; set; }

        public ChartData Data
        {
            get { return (ChartData)this.GetValue(DataProperty); }
            set { this.SetValue(DataProperty, value); }
        }

        /// <summary>Holds back redrawing until the matching EndUpdate.</summary>
        public void BeginUpdate()
        {
            this.updating++;
        }

        public void EndUpdate()
        {
            if (this.updating > 0) this.updating--;
            if (this.updating == 0) this.InvalidateVisual();
        }

        /// <summary>
        /// Draws each high-low point as a bar from its low to its high value along the X axis
        /// position of the point, scaled to the control; an axis Scale below 1 shows that share of
        /// the range from its start.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            var data = this.Data;
            if (data == null || this.updating > 0 || this.ActualWidth <= 0 || this.ActualHeight <= 0) return;
            var bars = data.Children.OfType<HighLowSeries>().SelectMany(s => s.GetPoints(data.ItemsSource)).ToList();
            if (bars.Count == 0) return;
            double xMin = bars.Min(b => b.Item1), xMax = bars.Max(b => b.Item1) + 1;
            double vMin = bars.Min(b => Math.Min(b.Item2, b.Item3)), vMax = bars.Max(b => Math.Max(b.Item2, b.Item3));
            if (vMax <= vMin) vMax = vMin + 1;
            double scaleX = this.View.AxisX.Scale > 0 ? this.View.AxisX.Scale : 1;
            double scaleY = this.View.AxisY.Scale > 0 ? this.View.AxisY.Scale : 1;
            double width = this.ActualWidth / scaleX, height = this.ActualHeight / scaleY;
            double band = height / (xMax - xMin);
            foreach (var bar in bars)
            {
                double left = (Math.Min(bar.Item2, bar.Item3) - vMin) / (vMax - vMin) * width;
                double right = (Math.Max(bar.Item2, bar.Item3) - vMin) / (vMax - vMin) * width;
                double top = (xMax - 1 - bar.Item1) * band + band * 0.2;
                drawingContext.DrawRectangle(Brushes.SteelBlue, null, new Rect(left, top, Math.Max(1, right - left), band * 0.6));
            }
        }
    }

    public class View3D
    {
        public double RotationX { get; set; }
        public double RotationY { get; set; }
    }

    public class ChartView : FrameworkElement
    {
        public ChartView()
        {
            this.AxisX = new Axis();
            this.AxisY = new Axis();
        }

        public Axis AxisX { get; set; }
        public Axis AxisY { get; set; }
    }

    public class Axis : FrameworkElement
    {
        public Axis()
        {
            this.Scale = 1;
        }

        /// <summary>True when the axis shows dates and times.</summary>
        public bool IsTime { get; set; }

        /// <summary>The shown share of the axis' range: 1 shows it whole.</summary>
        public double Scale { get; set; }

        /// <summary>The format of the axis' labels.</summary>
        public string AnnoFormat { get; set; }

        public object ScrollBar { get; set; }
    }

    public class AxisScrollBar : ScrollBar
    {
    }

    public class ChartData
    {
        public ChartData()
        {
            this.Children = new ObservableCollection<DataSeries>();
        }

        public ObservableCollection<DataSeries> Children { get; }

        /// <summary>The items the series' bindings read their values from.</summary>
        public IEnumerable ItemsSource { get; set; }

        /// <summary>The names of the points along the X axis.</summary>
        public object ItemNames { get; set; }
    }

    public class DataSeries
    {
        public string Label { get; set; }

        public Size SymbolSize { get; set; }

        /// <summary>
        /// A point value as a number: numbers as they are, dates as OLE automation dates, text
        /// parsed as a date or a number.
        /// </summary>
        protected static double ToDouble(object value)
        {
            if (value == null) return double.NaN;
            if (value is DateTime) return ((DateTime)value).ToOADate();
            var text = value as string;
            if (text != null)
            {
                DateTime date;
                if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return date.ToOADate();
                double number;
                return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : double.NaN;
            }
            try { return Convert.ToDouble(value, CultureInfo.InvariantCulture); }
            catch (Exception) { return double.NaN; }
        }

        protected static object Read(object item, Binding binding)
        {
            if (item == null || binding == null || binding.Path == null) return null;
            foreach (var part in binding.Path.Path.Split('.'))
            {
                if (item == null) return null;
                var property = TypeDescriptor.GetProperties(item)[part];
                item = property == null ? null : property.GetValue(item);
            }
            return item;
        }
    }

    /// <summary>
    /// Points with an X position and a low and a high value: from its own value lists, or read
    /// through its bindings from the chart data's items.
    /// </summary>
    public class HighLowSeries : DataSeries
    {
        public IEnumerable XValuesSource { get; set; }
        public IEnumerable LowValuesSource { get; set; }
        public IEnumerable HighValuesSource { get; set; }
        public Binding LowValueBinding { get; set; }
        public Binding HighValueBinding { get; set; }

        internal IEnumerable<Tuple<double, double, double>> GetPoints(IEnumerable items)
        {
            List<double> lows, highs, xs;
            if (this.LowValuesSource != null && this.HighValuesSource != null)
            {
                lows = this.LowValuesSource.Cast<object>().Select(ToDouble).ToList();
                highs = this.HighValuesSource.Cast<object>().Select(ToDouble).ToList();
            }
            else if (items != null && this.LowValueBinding != null && this.HighValueBinding != null)
            {
                var list = items.Cast<object>().ToList();
                lows = list.Select(i => ToDouble(Read(i, this.LowValueBinding))).ToList();
                highs = list.Select(i => ToDouble(Read(i, this.HighValueBinding))).ToList();
            }
            else
            {
                yield break;
            }
            xs = this.XValuesSource != null ? this.XValuesSource.Cast<object>().Select(ToDouble).ToList() : Enumerable.Range(0, lows.Count).Select(i => (double)i).ToList();
            for (int i = 0; i < Math.Min(xs.Count, Math.Min(lows.Count, highs.Count)); i++)
            {
                if (double.IsNaN(xs[i]) || double.IsNaN(lows[i]) || double.IsNaN(highs[i])) continue;
                yield return Tuple.Create(xs[i], lows[i], highs[i]);
            }
        }
    }
}
