using System;
using System.ComponentModel;
using System.Reflection;

namespace BriraLin.RAC.Core.Utils
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The text an enum value is shown with: its Description attribute, else its member name.
        /// </summary>
        public static string EnumToString(this Enum value)
        {
            var name = Enum.GetName(value.GetType(), value);
            if (name == null) return value.ToString();
            var description = value.GetType().GetField(name).GetCustomAttribute<DescriptionAttribute>();
            return description != null ? description.Description : name;
        }
    }
}
