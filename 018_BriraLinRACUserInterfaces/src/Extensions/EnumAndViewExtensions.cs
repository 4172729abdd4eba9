using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.Extensions
{
    /// <summary>
    /// Enum members' descriptions and numbers, and the elements of a view, as the wizard reads them.
    /// </summary>
    public static class EnumAndViewExtensions
    {
        /// <summary>
        /// The member's Description attribute, or its name without one.
        /// </summary>
        public static string GetEnumDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var description = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return description == null ? value.ToString() : description.Description;
        }

        /// <summary>
        /// The number the text gives, as a member name of TEnum or a number, converted to TResult.
        /// </summary>
        public static TResult GetInt<TResult, TEnum>(this string text) where TEnum : struct
        {
            TEnum member;
            object number = Enum.TryParse(text, out member) ? Convert.ToInt32(member) : Convert.ToInt32(text);
            return (TResult)Convert.ChangeType(number, typeof(TResult));
        }

        /// <summary>
        /// The elements of the view's document shown in the view.
        /// </summary>
        public static IList<IElement> GetAllElements(this IView view)
        {
            return view.Document.GetAllElements().Where(e => !e.IsHidden(view)).ToList();
        }
    }
}
