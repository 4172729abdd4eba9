/*
 * Carries the measured size of one component for indicator reports: length, width, height, area, a
 * value, the component number, layer name, an index and a description. All properties are plain
 * field accessors with no checks or notifications.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Indicator
{
    internal abstract class ComponentSizeInfoBase
    {
        #region Fields

        private double length;
        private double width;
        private double height;
        /// <summary>
        /// Area is stored on its own and is not derived from Length and Width, so setting either of
        /// those leaves Area as it was.
        /// </summary>
        private double area;
        private double value;
        private string componentNumber;
        private string layerName;
        private int index;
        private string description;

        #endregion

        #region Properties

        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        public double Area
        {
            get { return area; }
            set { area = value; }
        }

        public double Value
        {
            // The this qualifier is needed because the setter's implicit parameter is also named
            // value.
            get { return this.value; }
            set { this.value = value; }
        }

        public string ComponentNumber
        {
            get { return componentNumber; }
            set { componentNumber = value; }
        }

        public string LayerName
        {
            get { return layerName; }
            set { layerName = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        #endregion
    }
}
