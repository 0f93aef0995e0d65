using System;
using System.Linq.Expressions;

namespace Obsaro.PSLib.Util
{
    /// <summary>
    /// Names a property for a grid binding from a lambda, so a renamed property is caught by the compiler.
    /// </summary>
    public static class MemberExtensions
    {
        /// <summary>
        /// The name of the member the expression reads, e.g. oItem.Member(z => z.Label) is "Label".
        /// </summary>
        public static string Member<T, TValue>(this T oSource, Expression<Func<T, TValue>> oExpression)
        {
            Expression oBody = oExpression.Body;
            if (oBody is UnaryExpression)
                oBody = ((UnaryExpression)oBody).Operand;
            MemberExpression oMember = oBody as MemberExpression;
            if (oMember == null)
                throw new ArgumentException("The expression does not read a member.", "oExpression");
            return oMember.Member.Name;
        }
    }
}
