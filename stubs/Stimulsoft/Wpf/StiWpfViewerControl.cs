// Stand-in for Stimulsoft's WPF viewer (Stimulsoft.Report.Viewer.StiWpfViewerControl; no vendor
// source recalled): a plain WPF control that shows the rendered pages of its report as text.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report.Viewer
{
    public class StiWpfViewerControl : UserControl
    {
        public static readonly DependencyProperty ReportProperty = DependencyProperty.Register(
            "Report", typeof(StiReport), typeof(StiWpfViewerControl), new PropertyMetadata(null, (d, e) => ((StiWpfViewerControl)d).ShowReport()));

        readonly StackPanel pages = new StackPanel();

        public StiWpfViewerControl()
        {
            this.Content = new ScrollViewer { Content = this.pages, HorizontalScrollBarVisibility = ScrollBarVisibility.Auto };
        }

        public StiReport Report
        {
            get { return (StiReport)this.GetValue(ReportProperty); }
            set { this.SetValue(ReportProperty, value); }
        }

        /// <summary>
        /// Raised when the report's pages have been shown.
        /// </summary>
        public event RoutedEventHandler PreviewFinished;

        /// <summary>
        /// Renders the report if it has no rendered pages yet and lays each page's texts out at
        /// their places (one centimetre = 96 / 2.54 pixels).
        /// </summary>
        void ShowReport()
        {
            this.pages.Children.Clear();
            var report = this.Report;
            if (report == null) return;
            if (report.RenderedPages.Count == 0) report.Render();
            const double cm = 96 / 2.54;
            foreach (var page in report.RenderedPages)
            {
                var canvas = new Canvas { Width = page.PageWidth * cm, Height = page.PageHeight * cm, Background = Brushes.White, Margin = new Thickness(8) };
                // Only StiText components are drawn here, as plain TextBlocks with their width and
                // horizontal alignment. Stimulsoft's viewer, by contrast, draws every component of
                // a page with its fonts, borders and images, so other components show nothing in
                // this stub.
                foreach (var text in Texts(page))
                {
                    var block = new TextBlock { Text = text.Text, Width = text.Width * cm, TextWrapping = TextWrapping.Wrap, TextAlignment = text.HorAlignment == StiTextHorAlignment.Right ? TextAlignment.Right : text.HorAlignment == StiTextHorAlignment.Center ? TextAlignment.Center : TextAlignment.Left };
                    Canvas.SetLeft(block, (page.Margin + text.Left) * cm);
                    Canvas.SetTop(block, (page.Margin + text.Top) * cm);
                    canvas.Children.Add(block);
                }
                this.pages.Children.Add(canvas);
            }
            if (this.PreviewFinished != null) this.PreviewFinished(this, new RoutedEventArgs());
        }

        static System.Collections.Generic.IEnumerable<StiText> Texts(StiContainer container)
        {
            foreach (var component in container.Components)
            {
                var text = component as StiText;
                if (text != null) yield return text;
                var inner = component as StiContainer;
                if (inner != null)
                {
                    foreach (var t in Texts(inner)) yield return t;
                }
            }
        }
    }
}
