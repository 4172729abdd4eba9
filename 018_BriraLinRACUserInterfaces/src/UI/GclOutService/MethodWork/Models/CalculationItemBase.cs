/*
 * Holds one calculation line as plain mutable state: its number text, name, unit, numeric value,
 * expression strings, remark, layer, position index and selection flag. Each property reads and
 * writes its backing field directly, with no validation or change notification, so null strings
 * and any double pass through unchanged. Derived classes supply the concrete item kinds and may
 * override Value, the only virtual member.
 */
namespace BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models
{
    internal abstract class CalculationItemBase
    {
        #region Fields

        private string numberText;
        private string name;
        private string unit;
        private double value;
        private string hasExpression;
        private string calculateExpression;
        private string remark;
        private string layerName;
        private int index;
        private bool isSelected;

        #endregion

        #region Properties

        public string NumberText
        {
            get { return numberText; }
            set { numberText = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        /// <summary>
        /// Value is virtual so a derived item can compute or intercept it; the base getter returns
        /// the stored field, which is 0 until a value is assigned.
        /// </summary>
        public virtual double Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        public string HasExpression
        {
            get { return hasExpression; }
            set { hasExpression = value; }
        }

        public string CalculateExpression
        {
            get { return calculateExpression; }
            set { calculateExpression = value; }
        }

        public string Remark
        {
            get { return remark; }
            set { remark = value; }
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

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        #endregion
    }
}
