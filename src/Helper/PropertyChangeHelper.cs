using System;
using System.Linq.Expressions;
using System.Reflection;

namespace CysaRio.ColumnDesign.Helper
{
    public class PropertyChangeHelper
    {
        /// <summary>
        /// Turns a lambda such as x =&gt; x.IsFileChanged into the plain property name, so callers
        /// can compare PropertyChanged names without string literals.
        /// </summary>
        public static string GetPropertyName<TPropertySource>(Expression<Func<TPropertySource, object>> expression)
        {
            LambdaExpression lambda = expression as LambdaExpression;
            MemberExpression memberExpression = null;

            // A value-type property such as bool is boxed to object, so the body is a conversion
            // that wraps the member access and has to be unwrapped.
            if (lambda.Body is UnaryExpression)
            {
                var unaryExpression = lambda.Body as UnaryExpression;
                memberExpression = unaryExpression.Operand as MemberExpression;
            }
            else
            {
                memberExpression = lambda.Body as MemberExpression;
            }

            if (memberExpression != null)
            {
                PropertyInfo propertyInfo = memberExpression.Member as PropertyInfo;
                return propertyInfo.Name;
            }
            // Reached when the body is not a member access.
            return null;
        }
    }
}
