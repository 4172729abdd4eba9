// Stand-in for Prism 4's Microsoft.Practices.Prism.ViewModel.PropertySupport (no vendor source
// recalled; written from the callers in the parts).
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Microsoft.Practices.Prism.ViewModel
{
    public static class PropertySupport
    {
        /// <summary>
        /// The name of the property that <c>() => Property</c> reads.
        /// </summary>
        public static string ExtractPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null) throw new ArgumentNullException("propertyExpression");
            var body = propertyExpression.Body;
            var unary = body as UnaryExpression;
            if (unary != null) body = unary.Operand;
            var member = body as MemberExpression;
            if (member == null) throw new ArgumentException("The expression is not a member access expression.", "propertyExpression");
            var property = member.Member as PropertyInfo;
            if (property == null) throw new ArgumentException("The member access expression does not access a property.", "propertyExpression");
            var getter = property.GetGetMethod(true);
            if (getter != null && getter.IsStatic) throw new ArgumentException("The referenced property is a static property.", "propertyExpression");
            return member.Member.Name;
        }
    }
}
