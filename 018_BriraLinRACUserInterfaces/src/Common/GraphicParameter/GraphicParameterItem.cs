/*
 * A plain holder pairing a parameter code with its value, used as the type of GraphicParameter's
 * SelectedParameter to carry the value written into the control.
 */
using System;

namespace BriraLin.RAC.UserInterfaces.Common.GraphicParameter
{
    public class GraphicParameterItem
    {
        private string paraName;
        private string paraValue;

        public string ParameterCode
        {
            get
            {
                return this.paraName;
            }
            set
            {
                this.paraName = value;
            }
        }

        public string ParameterValue
        {
            get
            {
                return this.paraValue;
            }
            set
            {
                this.paraValue = value;
            }
        }

        /// <summary>
        /// Equality looks only at ParameterCode: two items with the same code and different values
        /// are equal, so lookups in sets or lists match by code alone.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is GraphicParameterItem && object.Equals(((GraphicParameterItem)obj).ParameterCode, this.paraName))
                return true;
            else
                return false;
        }

        public override int GetHashCode()
        {
            // Hashes the code alone, matching Equals; a null code hashes like an empty string, so
            // both share a hash though they are not equal.
            if (this.paraName != null)
            {
                return this.paraName.GetHashCode();
            }
            else
            {
                return "".GetHashCode();
            }
        }

        public GraphicParameterItem()
        {
        }

        public GraphicParameterItem(string name, string value)
        {
            paraName = name;
            paraValue = value;
        }
    }
}
